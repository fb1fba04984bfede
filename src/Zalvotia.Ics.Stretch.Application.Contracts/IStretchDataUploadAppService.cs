using System.Threading.Tasks;
using Zalvotia.Ics.Stretch.Records.Dtos;

namespace Zalvotia.Ics.Stretch;

/// <summary>
/// Stores a record read from a device's spreadsheet; with isReplace, an earlier record of the same
/// device and bridge number is removed first.
/// </summary>
public interface IStretchDataUploadAppService
{
    Task<StretchRecordDto> CreateAsync(CreateUpdateStretchRecordDto input, bool isReplace);
}
