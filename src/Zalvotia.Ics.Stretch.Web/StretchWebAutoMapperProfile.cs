/*
 * Registers AutoMapper maps in both directions between the stretch client, record and
 * temporary-detail DTOs and the web page view models. Most maps copy members with matching names.
 * The record maps also move seven named values between the DTO's extra-properties dictionary and
 * plain view-model fields. The read maps fill any missing key with an empty string, and the
 * edit-to-update map writes all seven keys back, so one edit round trip stores every key.
 */
using AutoMapper;
using Zalvotia.Ics.Stretch.Clients.Dtos;
using Zalvotia.Ics.Stretch.Records.Dtos;
using Zalvotia.Ics.Stretch.Web.Pages.Stretch.Clients.StretchClient.ViewModels;
using Zalvotia.Ics.Stretch.Web.Pages.Stretch.Records.RecordJGZG.ViewModels;
using Zalvotia.Ics.Stretch.Web.Pages.Stretch.Records.StretchRecord.ViewModels;
using Zalvotia.Ics.Stretch.Web.Pages.Stretch.Records.StretchTemporaryDetail.ViewModels;
using Volo.Abp.AutoMapper;
using Volo.Abp.Data;

namespace Zalvotia.Ics.Stretch.Web;

public class StretchWebAutoMapperProfile : Profile
{
    /// <summary>
    /// These are keys into the extra-properties dictionary. The read maps and the write map share
    /// these constants, so renaming one changes which stored entry both sides use.
    /// </summary>
    private const string _propSGBD = "SGBD";
    private const string _propBH = "BH";
    private const string _propYZLC = "YZLC";
    private const string _propTSJQD = "TSJQD";
    private const string _propYYLJBHSYT = "YYLJBHSYT";
    private const string _propTXML = "TXML";
    private const string _propKZZLL = "KZZLL";
    public StretchWebAutoMapperProfile()
    {
        CreateMap<StretchClientDto, CreateEditStretchClientViewModel>();
        CreateMap<CreateEditStretchClientViewModel, CreateUpdateStretchClientDto>();
        CreateMap<StretchTemporaryDetailDto, EditStretchTemporaryDetailViewModel>();
        CreateMap<StretchRecordDto, CreateEditStretchRecordViewModel>();
        // The mapper leaves Details unset, so the caller must fill any detail lines on the DTO
        // after mapping.
        CreateMap<CreateEditStretchRecordViewModel, CreateUpdateStretchRecordDto>()
            .ForMember(_ => _.Details, opts => opts.Ignore());
        // SubmitedTime is not taken from the view model; the DTO keeps its default unless code
        // sets it after mapping.
        CreateMap<CreateStretchTemporaryDetailViewModel, CreateStretchTemporaryDetailDto>()
            .ForMember(_ => _.SubmitedTime, opts => opts.Ignore());
        CreateMap<EditStretchTemporaryDetailViewModel, UpdateStretchTemporaryDetailDto>()
            .ForMember(_ => _.SubmitedTime, opts => opts.Ignore());
        // Each field is looked up in the record's extra properties. A key that is absent gives "",
        // so a record with no "BH" entry shows an empty BH field instead of null.
        CreateMap<StretchRecordDto, DetailStretchRecordViewModel>()
            .ForMember(_ => _.SGBD, opts => opts.MapFrom((s, d) => s.HasProperty(_propSGBD) ? s.GetProperty(_propSGBD) : ""))
            .ForMember(_ => _.BH, opts => opts.MapFrom((s, d) => s.HasProperty(_propBH) ? s.GetProperty(_propBH) : ""))
            .ForMember(_ => _.YZLC, opts => opts.MapFrom((s, d) => s.HasProperty(_propYZLC) ? s.GetProperty(_propYZLC) : ""))
            .ForMember(_ => _.TSJQD, opts => opts.MapFrom((s, d) => s.HasProperty(_propTSJQD) ? s.GetProperty(_propTSJQD) : ""))
            .ForMember(_ => _.YYLJBHSYT, opts => opts.MapFrom((s, d) => s.HasProperty(_propYYLJBHSYT) ? s.GetProperty(_propYYLJBHSYT) : ""))
            .ForMember(_ => _.TXML, opts => opts.MapFrom((s, d) => s.HasProperty(_propTXML) ? s.GetProperty(_propTXML) : ""))
            .ForMember(_ => _.KZZLL, opts => opts.MapFrom((s, d) => s.HasProperty(_propKZZLL) ? s.GetProperty(_propKZZLL) : ""));
        // Uses the same lookups as the detail map, so the edit form starts with the stored values
        // or empty strings.
        CreateMap<StretchRecordDto, EditStretchRecordViewModel>()
            .ForMember(_ => _.SGBD, opts => opts.MapFrom((s, d) => s.HasProperty(_propSGBD) ? s.GetProperty(_propSGBD) : ""))
            .ForMember(_ => _.BH, opts => opts.MapFrom((s, d) => s.HasProperty(_propBH) ? s.GetProperty(_propBH) : ""))
            .ForMember(_ => _.YZLC, opts => opts.MapFrom((s, d) => s.HasProperty(_propYZLC) ? s.GetProperty(_propYZLC) : ""))
            .ForMember(_ => _.TSJQD, opts => opts.MapFrom((s, d) => s.HasProperty(_propTSJQD) ? s.GetProperty(_propTSJQD) : ""))
            .ForMember(_ => _.YYLJBHSYT, opts => opts.MapFrom((s, d) => s.HasProperty(_propYYLJBHSYT) ? s.GetProperty(_propYYLJBHSYT) : ""))
            .ForMember(_ => _.TXML, opts => opts.MapFrom((s, d) => s.HasProperty(_propTXML) ? s.GetProperty(_propTXML) : ""))
            .ForMember(_ => _.KZZLL, opts => opts.MapFrom((s, d) => s.HasProperty(_propKZZLL) ? s.GetProperty(_propKZZLL) : ""));
        // SetProperty writes each view-model field into the destination DTO's own dictionary and
        // returns the DTO, which lets the calls chain. The trailing ExtraProperties then returns
        // that same dictionary as the member's value. Every field is written even when blank, so
        // nothing is skipped.
        CreateMap<EditStretchRecordViewModel, UpdateStretchRecordDto>()
            .ForMember(_ => _.ExtraProperties, opts => opts
                .MapFrom((s, d) => d
                    .SetProperty(_propSGBD, s.SGBD)
                    .SetProperty(_propBH, s.BH)
                    .SetProperty(_propYZLC, s.YZLC)
                    .SetProperty(_propTSJQD, s.TSJQD)
                    .SetProperty(_propYYLJBHSYT, s.YYLJBHSYT)
                    .SetProperty(_propTXML, s.TXML)
                    .SetProperty(_propKZZLL, s.KZZLL)
                    .ExtraProperties
                ));
    }
}
