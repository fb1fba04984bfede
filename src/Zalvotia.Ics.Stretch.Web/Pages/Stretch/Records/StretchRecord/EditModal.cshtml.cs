/*
 * Modal page model that edits one stretch record chosen by Id. OnGetAsync loads the record and
 * maps it to the view model that fills the form. OnPostAsync maps the posted form back to the
 * create-update DTO, updates the record with the same Id, and answers with an empty 204.
 */
using System;
using System.Threading.Tasks;
using Zalvotia.Ics.Stretch.Records;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.RazorPages;
using Zalvotia.Ics.Stretch.Records.Dtos;
using Zalvotia.Ics.Stretch;
using Zalvotia.Ics.Stretch.Web.Pages.Stretch.Records.StretchRecord.ViewModels;

namespace Zalvotia.Ics.Stretch.Web.Pages.Stretch.Records.StretchRecord
{
    /// <summary>
    /// Only signed-in users reach this modal's handlers.
    /// </summary>
    [Authorize]
    public class EditModalModel : StretchPageModel
    {
        /// <summary>
        /// Bound from the query on GET and sent back on POST as a hidden field, so both handlers
        /// act on the same record.
        /// </summary>
        [HiddenInput]
        [BindProperty(SupportsGet = true)]
        public Guid Id { get; set; }

        [BindProperty]
        public CreateEditStretchRecordViewModel ViewModel { get; set; }

        private readonly IStretchRecordAppService _service;

        public EditModalModel(IStretchRecordAppService service)
        {
            _service = service;
        }

        public async virtual Task OnGetAsync()
        {
            var dto = await _service.GetAsync(Id);
            ViewModel = ObjectMapper.Map<StretchRecordDto, CreateEditStretchRecordViewModel>(dto);
        }

        public async virtual Task<IActionResult> OnPostAsync()
        {
            CreateUpdateStretchRecordDto dto = ObjectMapper.Map<CreateEditStretchRecordViewModel, CreateUpdateStretchRecordDto>(ViewModel);
            await _service.UpdateAsync(Id, dto);
            return NoContent();
        }
    }
}
