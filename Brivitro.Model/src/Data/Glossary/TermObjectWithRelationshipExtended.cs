using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Glossary
{
    /// <summary>
    /// Initialize fills this class's own fields and every inherited settable property of
    /// TermObjectWithRelationship and TermObject in one pass, for example RelationshipSourceTermId
    /// from relationship_source_term_id. The flags are also read when columns such as is_selected
    /// exist, and otherwise stay false.
    /// </summary>
    public class TermObjectWithRelationshipExtended : TermObjectWithRelationship, IInitializable
    {
        public bool IsSelected { get; set; }
        public bool IsNew { get; set; }
        public bool IsModified { get; set; }
        public string RelationshipTitle { get; set; }
        public string RelationshipRelatedTermTitle { get; set; }
        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
