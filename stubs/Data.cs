// Stands in for Volo.Abp.Data: the extra properties of an object, kept in a dictionary.
using System.Collections.Generic;

namespace Volo.Abp.Data;

public class ExtraPropertyDictionary : Dictionary<string, object>
{
}

public interface IHasExtraProperties
{
    ExtraPropertyDictionary ExtraProperties { get; }
}

public static class HasExtraPropertiesExtensions
{
    public static bool HasProperty(this IHasExtraProperties source, string name) => source.ExtraProperties.ContainsKey(name);

    public static object GetProperty(this IHasExtraProperties source, string name, object defaultValue = null) =>
        source.ExtraProperties.GetValueOrDefault(name, defaultValue);

    public static TSource SetProperty<TSource>(this TSource source, string name, object value)
        where TSource : IHasExtraProperties
    {
        // Sets the value without validation, unlike ABP, whose SetProperty can check object
        // extension rules.
        source.ExtraProperties[name] = value;
        return source;
    }
}
