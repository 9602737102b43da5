/*
 * The table prefix and schema that the module's tables are mapped with.
 */
namespace Zalvotia.Ics.MeterReader;

public static class MeterReaderDbProperties
{
    public static string DbTablePrefix { get; set; } = "Mr";

    public static string DbSchema { get; set; }
}
