/*
 * Holds the status, object count and elapsed time of an import progress event as strings for
 * tracking, with the status text produced by ImportProgressStatusEnum.StatusToString.
 */
using Brivitro.Import.Enums;
using Brivitro.Import.Interfaces;

namespace Brivitro.Import.Tracking.Models
{
    public class TrackingImportProgressParameters : ITrackingImportProgressParameters
    {
        public string Status { get; set; }
        public string ObjectsCount { get; set; }
        public string Time { get; set; }

        public TrackingImportProgressParameters()
        {
        }

        public TrackingImportProgressParameters(ImportProgressStatusEnum.ImportProgressStatus status, int objectsCount,
            int time, bool started)
        {
            SetBasePameters(status, objectsCount, time, started);
        }

        public void SetBasePameters(ImportProgressStatusEnum.ImportProgressStatus status, object objectsCount,
            int time, bool started)
        {
            Status = ImportProgressStatusEnum.StatusToString(status);
            // When started is true, the count and time are left as empty strings. For example,
            // (status, 42, 7, false) gives "42" and "7". A null objectsCount throws when started
            // is false.
            ObjectsCount = started ? string.Empty : objectsCount.ToString();
            Time = started ? string.Empty : time.ToString();
        }
    }
}
