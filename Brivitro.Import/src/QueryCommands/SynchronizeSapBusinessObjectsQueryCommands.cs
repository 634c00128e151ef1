using Brivitro.Import.Interfaces;
using static Brivitro.Shared.Enums.FilterObjectTypeEnum;

namespace Brivitro.Import.QueryCommands
{
    /// <summary>
    /// SAP BusinessObjects is read through its REST API, not with SQL: every query text is empty
    /// and only the object type of each ImportQuery matters. Universes and data providers come in as
    /// datasets, documents as dashboards and their reports as reports.
    /// </summary>
    public class SynchronizeSapBusinessObjectsQueryCommands : ApiSourceQueryCommands
    {
        public SynchronizeSapBusinessObjectsQueryCommands(ISynchronizeParameters synchronizeParameters) : base(synchronizeParameters,
            FilterObjectType.Dataset,
            FilterObjectType.Dashboard,
            FilterObjectType.Report)
        {
        }
    }
}
