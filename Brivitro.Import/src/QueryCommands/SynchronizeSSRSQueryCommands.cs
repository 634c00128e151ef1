using Brivitro.Import.Interfaces;
using static Brivitro.Shared.Enums.FilterObjectTypeEnum;

namespace Brivitro.Import.QueryCommands
{
    /// <summary>
    /// A Reporting Services server is read through its web service, not with SQL: every query
    /// text is empty and only the object type of each ImportQuery matters.
    /// </summary>
    public class SynchronizeSSRSQueryCommands : ApiSourceQueryCommands
    {
        public SynchronizeSSRSQueryCommands(ISynchronizeParameters synchronizeParameters) : base(synchronizeParameters,
            FilterObjectType.Report,
            FilterObjectType.Dataset)
        {
        }
    }
}
