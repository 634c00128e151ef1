using Brivitro.Hevo.Models.Raw;

namespace Brivitro.Hevo.Models.Final
{
    /// <summary>
    /// A model with its SQL query.
    /// </summary>
    public class HevoModel : HevoModelInfo
    {
        public string SourceQuery { get; set; }

        public HevoModel(RawHevoModel rawModel) : base(rawModel)
        {
            SourceQuery = rawModel.SourceQuery;
        }
    }
}
