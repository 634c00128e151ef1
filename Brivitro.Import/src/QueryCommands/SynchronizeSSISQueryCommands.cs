using Brivitro.Import.Interfaces;
using static Brivitro.Shared.Enums.FilterObjectTypeEnum;

namespace Brivitro.Import.QueryCommands
{
    /// <summary>
    /// Integration Services packages are read from their package files, not with SQL: one query
    /// with empty text reads every package.
    /// </summary>
    public class SynchronizeSSISQueryCommands : ApiSourceQueryCommands
    {
        public SynchronizeSSISQueryCommands(ISynchronizeParameters synchronizeParameters) : base(synchronizeParameters,
            FilterObjectType.SSISPackage)
        {
        }
    }
}
