/*
 * Modal page model that creates a stretch record. The posted view model is mapped to the
 * create-update DTO through the object mapper and passed to the record service. The modal then
 * receives an empty 204 reply.
 */
using System.Threading.Tasks;
using Zalvotia.Ics.Stretch.Records;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.RazorPages;
using Zalvotia.Ics.Stretch.Records.Dtos;
using Zalvotia.Ics.Stretch;
using Zalvotia.Ics.Stretch.Web.Pages.Stretch.Records.StretchRecord.ViewModels;

namespace Zalvotia.Ics.Stretch.Web.Pages.Stretch.Records.StretchRecord
{
    public class CreateModalModel : StretchPageModel
    {
        /// <summary>
        /// Bound only from the POST form; nothing fills it on GET.
        /// </summary>
        [BindProperty]
        public CreateEditStretchRecordViewModel ViewModel { get; set; }

        private readonly IStretchRecordAppService _service;

        public CreateModalModel(IStretchRecordAppService service)
        {
            _service = service;
        }

        public async virtual Task<IActionResult> OnPostAsync()
        {
            CreateUpdateStretchRecordDto dto = ObjectMapper.Map<CreateEditStretchRecordViewModel, CreateUpdateStretchRecordDto>(ViewModel);
            await _service.CreateAsync(dto);
            return NoContent();
        }
    }
}
