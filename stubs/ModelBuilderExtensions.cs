/*
 * Stand-in for ABP's Volo.Abp.EntityFrameworkCore (not served here): conventional modeling.
 */
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Volo.Abp.EntityFrameworkCore.Modeling;

public static class AbpEntityTypeBuilderExtensions
{
    /// <summary>The stand-in's entities carry none of ABP's conventional properties: nothing to apply.</summary>
    public static void ConfigureByConvention(this EntityTypeBuilder b)
    {
    }
}
