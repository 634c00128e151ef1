using Brivitro.Import.Interfaces;
using static Brivitro.Shared.Enums.FilterObjectTypeEnum;

namespace Brivitro.Import.QueryCommands
{
    /// <summary>
    /// Tableau is read through its REST and metadata APIs, not with SQL: every query text is
    /// empty and only the object type of each ImportQuery matters. Workbooks come in as reports and the
    /// data model (flows, data sources and tables) as datasets.
    /// </summary>
    public class SynchronizeTableauReportingQueryCommands : ApiSourceQueryCommands
    {
        public SynchronizeTableauReportingQueryCommands(ISynchronizeParameters synchronizeParameters) : base(synchronizeParameters,
            FilterObjectType.Report,
            FilterObjectType.DataModel)
        {
        }
    }
}
