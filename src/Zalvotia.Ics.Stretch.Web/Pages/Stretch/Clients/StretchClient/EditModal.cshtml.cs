/*
 * Backs the edit-client modal. On GET it loads the client by Id and maps it into the form view
 * model. On POST it maps the submitted form back to the create/update DTO and updates that same
 * Id.
 */
using System;
using System.Threading.Tasks;
using Zalvotia.Ics.Stretch.Clients;
using Zalvotia.Ics.Stretch.Clients.Dtos;
using Zalvotia.Ics.Stretch.Web.Pages.Stretch.Clients.StretchClient.ViewModels;
using Microsoft.AspNetCore.Mvc;

namespace Zalvotia.Ics.Stretch.Web.Pages.Stretch.Clients.StretchClient
{
    public class EditModalModel : StretchPageModel
    {
        private readonly IStretchClientAppService _service;

        /// <summary>
        /// Id binds on both GET and POST and renders as a hidden input, so the posted form returns
        /// the id that GET loaded.
        /// </summary>
        [HiddenInput]
        [BindProperty(SupportsGet = true)]
        public Guid Id { get; set; }

        [BindProperty]
        public CreateEditStretchClientViewModel ViewModel { get; set; }

        public EditModalModel(IStretchClientAppService service)
        {
            _service = service;
        }

        public virtual async Task OnGetAsync()
        {
            var dto = await _service.GetAsync(Id);
            ViewModel = ObjectMapper.Map<StretchClientDto, CreateEditStretchClientViewModel>(dto);
        }

        public virtual async Task<IActionResult> OnPostAsync()
        {
		    var input = ObjectMapper.Map<CreateEditStretchClientViewModel, CreateUpdateStretchClientDto>(ViewModel);	
            		
            await _service.UpdateAsync(Id,input);
			return NoContent();
        }
    }
}
