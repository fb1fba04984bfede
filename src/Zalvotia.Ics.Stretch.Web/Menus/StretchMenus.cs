/*
 * Menu item names for the module, each formed by adding a dot and a suffix to Prefix, so
 * StretchRecord is "Stretch.StretchRecord" and changing Prefix renames every item.
 */
namespace Zalvotia.Ics.Stretch.Web.Menus
{
    public class StretchMenus
    {
        public const string Prefix = "Stretch";
        public const string StretchRecord = Prefix + ".StretchRecord";
        public const string AlertRecord = Prefix + ".AlertRecord";
        public const string StretchClient = Prefix + ".StretchClient";
        public const string ImportData = Prefix + ".ImportData";
        public const string CountReport = Prefix + ".CountReport";
        public const string QualifiedReport = Prefix + ".QualifiedReport";
         public const string StretchTemporaryDetail = Prefix + ".StretchTemporaryDetail";
    }
}  
