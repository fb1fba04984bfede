namespace Zalvotia.Ics.Stretch.Localization;

/// <summary>
/// Localization resource of the module; its texts are in Localization/Stretch/zh-Hans.json.
/// </summary>
public class StretchResource
{
}
