/*
 * Holds an import run's identifiers as strings for the import builders. The typed constructor
 * converts them, and the parameterless one leaves all three null.
 */
using System;
using Brivitro.Import.Enums;
using Brivitro.Tracking.Interfaces;

namespace Brivitro.Tracking.Models
{
    public class TrackingImportParameters : ITrackingImportParameters
    {
        public string ImportGuid { get; set; }
        public string UpdateId { get; set; }
        public string ImportType { get; set; }

        public TrackingImportParameters()
        {
        }

        public TrackingImportParameters(Guid importGuid, int updateId, ImportTypeEnum.ImportType importType)
        {
            // Guid.ToString() uses the default format of 32 hex digits separated by hyphens. The
            // enum's ToString gives the member name.
            ImportGuid = importGuid.ToString();
            UpdateId = updateId.ToString();
            ImportType = importType.ToString();
        }
    }
}
