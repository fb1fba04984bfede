/*
 * Exposes three read-only JSON endpoints over the client, record and temporary-detail app
 * services. Each action binds its input from the query string and passes it straight to the
 * service, adding no checks or mapping of its own.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp.Application.Dtos;
using Zalvotia.Ics.Stretch.Clients;
using Zalvotia.Ics.Stretch.Clients.Dtos;
using Zalvotia.Ics.Stretch.Records;
using Zalvotia.Ics.Stretch.Records.Dtos;

namespace Zalvotia.Ics.Stretch.Web.Controllers;

/// <summary>
/// The HTTP API that the list pages' scripts read.
/// </summary>
[ApiController]
[Route("api/stretch/clients")]
public class StretchClientController : ControllerBase
{
    private readonly IStretchClientAppService _service;

    public StretchClientController(IStretchClientAppService service)
    {
        _service = service;
    }

    [HttpGet]
    public Task<PagedResultDto<StretchClientDto>> GetListAsync([FromQuery] PagedAndSortedResultRequestDto input)
    {
        // A request without skipCount or maxResultCount gets the DTO defaults, which give the
        // first page of ten.
        return _service.GetListAsync(input);
    }
}

[ApiController]
[Route("api/stretch/records")]
public class StretchRecordController : ControllerBase
{
    private readonly IStretchRecordAppService _service;

    public StretchRecordController(IStretchRecordAppService service)
    {
        _service = service;
    }

    [HttpGet]
    public Task<PagedResultDto<StretchRecordDto>> GetListAsync([FromQuery] GetStretchRecordListInput input)
    {
        // Filter and paging members of GetStretchRecordListInput are bound by name from the query
        // string.
        return _service.GetListAsync(input);
    }

    [HttpGet("report")]
    public Task<List<StretchRecordReportDto>> GetReportAsync(DateTime startTime, DateTime endTime)
    {
        // The start and end times are handed to the service unchanged, so how each bound is
        // compared is decided there.
        return _service.GetReportAsync(startTime, endTime);
    }
}

[ApiController]
[Route("api/stretch/temporary-details")]
public class StretchTemporaryDetailController : ControllerBase
{
    private readonly IStretchTemporaryDetailAppService _service;

    public StretchTemporaryDetailController(IStretchTemporaryDetailAppService service)
    {
        _service = service;
    }

    [HttpGet]
    public Task<PagedResultDto<StretchTemporaryDetailDto>> GetListAsync([FromQuery] GetStretchTemporaryDetailListInput input)
    {
        // Day, device number, bridge number and paging come from the query string, as filtered in
        // StretchTemporaryDetailAppService.GetListAsync.
        return _service.GetListAsync(input);
    }
}
