/*
 * Stand-in for ABP's Volo.Abp.EntityFrameworkCore (not served here): the context base, the
 * provider of a scope's context, the database provider setting, AddAbpDbContext and the module.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Volo.Abp.Data;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Modularity;

namespace Volo.Abp.EntityFrameworkCore;

public interface IEfCoreDbContext
{
    DbSet<TEntity> Set<TEntity>() where TEntity : class;

    Task<int> SaveChangesAsync(CancellationToken cancellationToken = default);
}

/// <summary>
/// One instance per scope, which ABP's conventional registration also exposes as the interface
/// whose name the context bears.
/// </summary>
public abstract class AbpDbContext<TDbContext>(DbContextOptions<TDbContext> options) : DbContext(options), IEfCoreDbContext, IScopedDependency
    where TDbContext : DbContext;

public interface IDbContextProvider<TDbContext>
{
    Task<TDbContext> GetDbContextAsync();
}

/// <summary>Takes the scope's context, so every repository in a scope shares it.</summary>
public class DbContextProvider<TDbContext>(IServiceProvider serviceProvider) : IDbContextProvider<TDbContext>
{
    /// <inheritdoc />
    public Task<TDbContext> GetDbContextAsync() => Task.FromResult(serviceProvider.GetRequiredService<TDbContext>());
}

public class AbpDbContextOptions
{
    /// <summary>Sets the database provider on the connection string, for example UseSqlite.</summary>
    public Action<DbContextOptionsBuilder, string> ConfigureProvider { get; set; }
}

public class AbpDbContextRegistrationOptions(IServiceCollection services)
{
    /// <summary>Makes each interface that the repository class implements resolve to that class.</summary>
    public void AddRepository<TEntity, TRepository>()
    {
        foreach (var serviceType in typeof(TRepository).GetInterfaces())
        {
            services.AddTransient(serviceType, typeof(TRepository));
        }
    }
}

public static class AbpEfCoreServiceCollectionExtensions
{
    /// <summary>Opens the context on the connection string that its [ConnectionStringName] names.</summary>
    public static void AddAbpDbContext<TDbContext>(this IServiceCollection services, Action<AbpDbContextRegistrationOptions> optionsBuilder)
        where TDbContext : DbContext
    {
        var name = typeof(TDbContext).GetCustomAttribute<ConnectionStringNameAttribute>().Name;
        services.AddDbContext<TDbContext>((provider, builder) => provider.GetRequiredService<IOptions<AbpDbContextOptions>>().Value
            .ConfigureProvider(builder, provider.GetRequiredService<IConfiguration>().GetConnectionString(name)));
        optionsBuilder(new AbpDbContextRegistrationOptions(services));
    }
}

public class AbpEntityFrameworkCoreModule : AbpModule
{
    /// <inheritdoc cref="AbpModule" />
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddTransient(typeof(IDbContextProvider<>), typeof(DbContextProvider<>));
    }
}
