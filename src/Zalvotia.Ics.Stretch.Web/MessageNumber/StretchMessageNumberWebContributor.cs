/*
 * Adjusts the "Stretch" message-number item when the context contains one. It gets order 13 and a
 * modal URL chosen by the SimpleViewMode setting, which is read on every call and defaults to
 * false.
 */
using Zalvotia.Ics.MessageNumber.Web;
using System;
using System.Threading.Tasks;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Settings;

namespace Zalvotia.Ics.Stretch.Web.MessageNumber
{
    public class StretchMessageNumberWebContributor : IMessageNumberWebContributor, ITransientDependency
    {
        private readonly ISettingProvider _settingProvider;
        public StretchMessageNumberWebContributor(ISettingProvider settingProvider)
        {
            _settingProvider = settingProvider;

        }
        public async Task ConfigureAsync(MessageNumberContext context)
        {
            //是否启用简约模式
            bool simpleViewMode = await _settingProvider.GetAsync("Zalvotia.Ics.Stretch.SimpleViewMode", false);
            var stretchItem = context.FindItem("Stretch");
            // If no item named "Stretch" is registered, nothing changes and the setting value that
            // was read goes unused.
            if (stretchItem != null)
            {
                stretchItem.Order = 13;
                if (!simpleViewMode)
                {
                    stretchItem.ModalUrl = "Stretch/Records/AlertRecord/ListModal";
                }
                else
                {
                    stretchItem.ModalUrl = "Stretch/SimpleRecords/AlertRecord/ListModal";
                }
            }
        }
    }
}
