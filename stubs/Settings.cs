// Stands in for Volo.Abp.Settings: a setting's value is configuration "Settings:{name}".
using System;
using System.Globalization;
using System.Threading.Tasks;
using Microsoft.Extensions.Configuration;
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.Settings;

public interface ISettingProvider
{
    Task<string> GetOrNullAsync(string name);
}

public class ConfigurationSettingProvider(IConfiguration configuration) : ISettingProvider, ITransientDependency
{
    /// <summary>
    /// Reads configuration only, whereas ABP also consults user, tenant, global and default value
    /// providers.
    /// </summary>
    public Task<string> GetOrNullAsync(string name) => Task.FromResult(configuration["Settings:" + name]);
}

public static class SettingProviderExtensions
{
    public static async Task<T> GetAsync<T>(this ISettingProvider provider, string name, T defaultValue = default)
        where T : struct
    {
        var value = await provider.GetOrNullAsync(name);
        return value == null ? defaultValue : (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
    }
}
