using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Erd
{
    /// <summary>
    /// A table that can be put on a diagram, with the area it is already on.
    /// </summary>
    public class ErdTableWithAreaObject : ErdTableObject
    {
        public int? AreaId { get; set; }
        public string AreaTitle { get; set; }
    }
}
