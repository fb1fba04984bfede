/*
 * Declares the AutoMapper maps between the stretch entities and their DTOs. It also turns the JSON
 * text held in a record's extra properties into a dictionary for the record DTO. Keys, record
 * links and derived flags are left out of the create maps, so the input DTOs cannot set them.
 */
using System.Collections.Generic;
using System.Text.Json;
using AutoMapper;
using Volo.Abp.Data;
using Zalvotia.Ics.Stretch.Clients;
using Zalvotia.Ics.Stretch.Clients.Dtos;
using Zalvotia.Ics.Stretch.Records;
using Zalvotia.Ics.Stretch.Records.Dtos;

namespace Zalvotia.Ics.Stretch;

public class StretchApplicationAutoMapperProfile : Profile
{
    public StretchApplicationAutoMapperProfile()
    {
        CreateMap<StretchClient, StretchClientDto>();
        // Id is ignored, so mapped input never overwrites a client's key.
        CreateMap<CreateUpdateStretchClientDto, StretchClient>()
            .ForMember(_ => _.Id, opts => opts.Ignore());
        // Extra properties are kept as JSON text; each value comes back as its text.
        CreateMap<StretchRecord, StretchRecordDto>()
            .ForMember(_ => _.ExtraProperties, opts => opts.MapFrom(s => ReadExtraProperties(s.ExtraProperties)));
        // Id, ExtraProperties and ControlLoad are not read from the input. A mapped record holds
        // their default values until the caller sets them after mapping.
        CreateMap<CreateUpdateStretchRecordDto, StretchRecord>()
            .ForMember(_ => _.Id, opts => opts.Ignore())
            .ForMember(_ => _.ExtraProperties, opts => opts.Ignore())
            .ForMember(_ => _.ControlLoad, opts => opts.Ignore());
        // Id, RecordId and IsQualified are not taken from the input. A mapped detail keeps their
        // defaults until they are set after mapping.
        CreateMap<CreateStretchDetailDto, StretchDetail>()
            .ForMember(_ => _.Id, opts => opts.Ignore())
            .ForMember(_ => _.RecordId, opts => opts.Ignore())
            .ForMember(_ => _.IsQualified, opts => opts.Ignore());
        CreateMap<StretchDetail, StretchDetailDto>();
        CreateMap<StretchTemporaryDetail, StretchTemporaryDetailDto>();
        // An update carries no record id, 110 % stage or data fields: those stay as stored.
        CreateMap<UpdateStretchTemporaryDetailDto, StretchTemporaryDetail>(MemberList.Source);
        CreateMap<CreateStretchTemporaryDetailDto, StretchTemporaryDetail>()
            .ForMember(_ => _.Id, opts => opts.Ignore());
    }

    /// <summary>
    /// Null or empty text gives an empty dictionary. Otherwise the JSON must be an object whose
    /// values are all strings: {"k":"v"} gives k mapped to "v", and a number or nested value makes
    /// Deserialize throw.
    /// </summary>
    public static ExtraPropertyDictionary ReadExtraProperties(string json)
    {
        var properties = new ExtraPropertyDictionary();
        if (!string.IsNullOrEmpty(json))
        {
            foreach (var item in JsonSerializer.Deserialize<Dictionary<string, string>>(json))
            {
                properties[item.Key] = item.Value;
            }
        }
        return properties;
    }
}
