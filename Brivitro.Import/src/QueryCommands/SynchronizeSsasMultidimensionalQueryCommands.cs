using Brivitro.Import.Interfaces;
using static Brivitro.Shared.Enums.FilterObjectTypeEnum;

namespace Brivitro.Import.QueryCommands
{
    /// <summary>
    /// An Analysis Services multidimensional database is read through its object model, not with
    /// SQL: every query text is empty and only the object type of each ImportQuery matters. All reads
    /// dimensions, cubes and data source view tables in one pass.
    /// </summary>
    public class SynchronizeSsasMultidimensionalQueryCommands : ApiSourceQueryCommands
    {
        public SynchronizeSsasMultidimensionalQueryCommands(ISynchronizeParameters synchronizeParameters) : base(synchronizeParameters,
            FilterObjectType.All,
            FilterObjectType.Dimension,
            FilterObjectType.Cube,
            FilterObjectType.DataSourceView)
        {
        }
    }
}
