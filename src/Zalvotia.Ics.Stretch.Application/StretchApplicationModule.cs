/*
 * Registers the application layer: StretchDbContext on SQLite using the Default connection string,
 * and this assembly's AutoMapper profiles with validation. At startup it creates the database
 * schema when none exists yet.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.AutoMapper;
using Volo.Abp.Modularity;
using Zalvotia.Ics.Stretch.EntityFrameworkCore;

namespace Zalvotia.Ics.Stretch;

[DependsOn(
    typeof(StretchApplicationContractsModule),
    typeof(AbpAutoMapperModule)
)]
public class StretchApplicationModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        var connectionString = context.Services.GetConfiguration().GetConnectionString("Default");
        context.Services.AddDbContext<StretchDbContext>(options => options.UseSqlite(connectionString));
        Configure<AbpAutoMapperOptions>(options =>
        {
            // With validate set to true, every map must cover or explicitly ignore each
            // destination member, or startup fails. This is why the profile lists its Ignore
            // calls.
            options.AddMaps<StretchApplicationModule>(validate: true);
        });
    }

    public override void OnApplicationInitialization(ApplicationInitializationContext context)
    {
        // StretchDbContext is resolved from a scope because this code runs outside any request.
        using var scope = context.ServiceProvider.CreateScope();
        scope.ServiceProvider.GetRequiredService<StretchDbContext>().Database.EnsureCreated();
    }
}
