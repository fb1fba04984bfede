/*
 * Page model for the stretch client page. It loads nothing on the server, and OnGetAsync completes
 * at once, so a GET request carries no server-side data.
 */
using System;
using System.Threading.Tasks;
using Zalvotia.Ics.Stretch.Clients;
using Zalvotia.Ics.Stretch.Clients.Dtos;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.RazorPages;
using Volo.Abp.ObjectMapping;

namespace Zalvotia.Ics.Stretch.Web.Pages.Stretch.Clients.StretchClient
{
    public class IndexModel : StretchPageModel
    {

        public virtual async Task OnGetAsync()
        {
            await Task.CompletedTask;
		}
		
    }
}
