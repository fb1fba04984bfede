// Stands in for Volo.Abp.AspNetCore.Mvc.UI.Bootstrap: the form attributes, TableStyle and the abp-input and
// abp-select tag helpers (this assembly bears the package's name, which the views' @addTagHelper names).
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.DataAnnotations;
using Microsoft.AspNetCore.Mvc.ModelBinding.Metadata;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Razor.TagHelpers;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Options;
using Volo.Abp.Modularity;

namespace Volo.Abp.AspNetCore.Mvc.UI.Bootstrap
{
    public class AbpAspNetCoreMvcUiBootstrapModule : AbpModule
    {
    }
}

namespace Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Table
{
    public enum TableStyle
    {
        Default,
        Primary,
        Secondary,
        Success,
        Danger,
        Warning,
        Info,
        Light,
        Dark
    }
}

namespace Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form
{
    public enum AbpFormControlSize
    {
        Default,
        Small,
        Medium,
        Large
    }

    public class TextAreaAttribute : Attribute
    {
        public int Rows { get; set; }
    }

    /// <summary>
    /// The select's items are the List&lt;SelectListItem&gt; property or field of that name on the page model.
    /// </summary>
    public class SelectItemsAttribute(string itemsListPropertyName) : Attribute
    {
        public string ItemsListPropertyName { get; } = itemsListPropertyName;
    }

    public class FormControlSizeAttribute(AbpFormControlSize size) : Attribute
    {
        public AbpFormControlSize Size { get; } = size;
    }

    public class ReadOnlyInputAttribute : Attribute
    {
    }

    /// <summary>
    /// A Bootstrap field for the model member: label, control and validation message. [HiddenInput] gives the hidden
    /// input alone; bool a checkbox; asp-items, [SelectItems] or an enum a select; [TextArea] a textarea; DateTime a
    /// date, a number a number, IFormFile(s) a file input; else text.
    /// </summary>
    [HtmlTargetElement("abp-input")]
    [HtmlTargetElement("abp-select")]
    public class AbpInputTagHelper(
        IHtmlGenerator generator, IStringLocalizerFactory factory, IOptions<MvcDataAnnotationsLocalizationOptions> options) : TagHelper
    {
        /// <summary>
        /// Only asp-for and asp-items are bound in this stub, and one class serves both tags. ABP
        /// has separate input and select tag helpers, which also read attributes such as label and
        /// suppress-label.
        /// </summary>
        [HtmlAttributeName("asp-for")]
        public ModelExpression AspFor { get; set; }

        [HtmlAttributeName("asp-items")]
        public IEnumerable<SelectListItem> AspItems { get; set; }

        [ViewContext]
        [HtmlAttributeNotBound]
        public ViewContext ViewContext { get; set; }

        public override void Process(TagHelperContext context, TagHelperOutput output)
        {
            var (view, explorer, name, metadata) = (ViewContext, AspFor.ModelExplorer, AspFor.Name, AspFor.Metadata);
            var attributes = ((DefaultModelMetadata)metadata).Attributes.Attributes;
            T Find<T>() => attributes.OfType<T>().FirstOrDefault();
            if (metadata.TemplateHint == "HiddenInput")
            {
                output.TagName = null;
                output.Content.SetHtmlContent(generator.GenerateHidden(view, explorer, name, explorer.Model, false, null));
                return;
            }
            var type = metadata.UnderlyingOrModelType;
            var size = Find<FormControlSizeAttribute>()?.Size switch
            {
                AbpFormControlSize.Small => "-sm",
                AbpFormControlSize.Large => "-lg",
                _ => null
            };
            string Css(string css) => size == null ? css : $"{css} {css}{size}";
            var html = new Dictionary<string, object>();
            if (Find<ReadOnlyInputAttribute>() != null)
            {
                html["readonly"] = "readonly";
            }
            var check = type == typeof(bool);
            var items = AspItems ?? ModelItems(Find<SelectItemsAttribute>()?.ItemsListPropertyName) ?? (type.IsEnum ? EnumItems(type, metadata) : null);
            TagBuilder control;
            if (check)
            {
                html["class"] = "form-check-input";
                control = generator.GenerateCheckBox(view, explorer, name, null, html);
            }
            else if (items != null)
            {
                html["class"] = Css("form-select");
                control = generator.GenerateSelect(view, explorer, null, name, items, false, html);
            }
            else if (Find<TextAreaAttribute>() is { } textArea)
            {
                html["class"] = Css("form-control");
                control = generator.GenerateTextArea(view, explorer, name, textArea.Rows, 0, html);
            }
            else
            {
                var files = typeof(IEnumerable<IFormFile>).IsAssignableFrom(type);
                var file = files || type == typeof(IFormFile);
                var date = type == typeof(DateTime);
                html["class"] = Css("form-control");
                html["type"] = file ? "file" : date ? "date" : Type.GetTypeCode(type) is >= TypeCode.SByte and <= TypeCode.Decimal ? "number" : "text";
                if (html["type"] is "number")
                {
                    html["step"] = "any";
                }
                if (files)
                {
                    html["multiple"] = "multiple";
                }
                control = generator.GenerateTextBox(view, explorer, name, file ? null : explorer.Model, date ? "{0:yyyy-MM-dd}" : null, html);
            }
            var label = generator.GenerateLabel(view, explorer, name, null, new { @class = check ? "form-check-label" : "form-label" });
            output.TagName = "div";
            output.TagMode = TagMode.StartTagAndEndTag;
            output.Attributes.SetAttribute("class", check ? "mb-3 form-check" : "mb-3");
            output.Content.AppendHtml(check ? control : label).AppendHtml(check ? label : control)
                .AppendHtml(generator.GenerateValidationMessage(view, explorer, name, null, null, new { @class = "text-danger" }));
        }

        private IEnumerable<SelectListItem> ModelItems(string member)
        {
            var model = ViewContext.ViewData.Model;
            var type = model?.GetType();
            return member == null ? null
                : (IEnumerable<SelectListItem>)(type.GetProperty(member)?.GetValue(model) ?? type.GetField(member)?.GetValue(model));
        }

        // The texts are the keys "{Enum}.{Name}" of the resource that localizes the model's display names.
        private IEnumerable<SelectListItem> EnumItems(Type type, Microsoft.AspNetCore.Mvc.ModelBinding.ModelMetadata metadata)
        {
            var localizer = options.Value.DataAnnotationLocalizerProvider(metadata.ContainerType ?? type, factory);
            return Enum.GetNames(type).Select(n => new SelectListItem(localizer[type.Name + "." + n], n));
        }
    }
}
