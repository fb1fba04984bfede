// Stands in for Volo.Abp.Localization: a resource type's texts come from the JSON file embedded in its assembly at
// Localization/{type name less "Resource"}/zh-Hans.json, of the form {"culture": "zh-Hans", "texts": {...}}.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using Microsoft.Extensions.Localization;

namespace Volo.Abp.Localization;

public class JsonStringLocalizerFactory : IStringLocalizerFactory
{
    private readonly ConcurrentDictionary<Type, IStringLocalizer> _localizers = new();

    public IStringLocalizer Create(Type resourceSource) => _localizers.GetOrAdd(resourceSource, type =>
    {
        var suffix = $".Localization.{type.Name.RemovePostFix("Resource")}.zh-Hans.json";
        var name = type.Assembly.GetManifestResourceNames().FirstOrDefault(n => n.EndsWith(suffix));
        if (name == null)
        {
            return new JsonStringLocalizer(new());
        }
        using var stream = type.Assembly.GetManifestResourceStream(name);
        return new JsonStringLocalizer(JsonDocument.Parse(stream).RootElement.GetProperty("texts").Deserialize<Dictionary<string, string>>());
    });

    public IStringLocalizer Create(string baseName, string location) => new JsonStringLocalizer(new());
}

/// <summary>
/// A missing key gives the key itself.
/// </summary>
public class JsonStringLocalizer(Dictionary<string, string> texts) : IStringLocalizer
{
    public LocalizedString this[string name] => new(name, texts.GetValueOrDefault(name, name), !texts.ContainsKey(name));

    public LocalizedString this[string name, params object[] arguments] =>
        new(name, string.Format(this[name].Value, arguments), !texts.ContainsKey(name));

    public IEnumerable<LocalizedString> GetAllStrings(bool includeParentCultures) =>
        texts.Select(t => new LocalizedString(t.Key, t.Value));
}
