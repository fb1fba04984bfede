/*
 * Handles the create-client modal's POST. It maps the bound form view model to the create/update
 * DTO, passes it to the client application service, and returns 204 No Content.
 */
using System;
using System.Threading.Tasks;
using Zalvotia.Ics.Stretch.Clients;
using Zalvotia.Ics.Stretch.Clients.Dtos;
using Zalvotia.Ics.Stretch.Web.Pages.Stretch.Clients.StretchClient.ViewModels;
using Microsoft.AspNetCore.Mvc;

namespace Zalvotia.Ics.Stretch.Web.Pages.Stretch.Clients.StretchClient
{
    public class CreateModalModel : StretchPageModel
    {
        private readonly IStretchClientAppService _service;

        [BindProperty]
        public CreateEditStretchClientViewModel ViewModel { get; set; }

        public CreateModalModel(IStretchClientAppService service)
        {
            _service = service;
        }

        public virtual async Task<IActionResult> OnPostAsync()
        {
		    var input = ObjectMapper.Map<CreateEditStretchClientViewModel, CreateUpdateStretchClientDto>(ViewModel);	
            
            await _service.CreateAsync(input);
			// No Content has no body, so the caller gets back neither the new client's id nor its
			// data.
			return NoContent();
        }
    }
}
