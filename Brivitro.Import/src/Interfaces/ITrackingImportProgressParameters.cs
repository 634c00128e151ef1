/*
 * Holds a progress row's count, status and time as strings; SetBasePameters receives them typed,
 * plus a started flag.
 */
using Brivitro.Import.Enums;
using Brivitro.Shared.Enums;

namespace Brivitro.Import.Interfaces;

public interface ITrackingImportProgressParameters
{
    string ObjectsCount { get; set; }
    string Status { get; set; }
    string Time { get; set; }
    void SetBasePameters(ImportProgressStatusEnum.ImportProgressStatus status, object objectsCount, int time,
        bool started);
}
