/*
 * The meter-reader domain layer as an ABP module, which the Entity Framework Core module depends on.
 */
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.MeterReader;

public class MeterReaderDomainModule : AbpModule;
