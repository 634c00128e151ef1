/*
 * Flattened description of one entity type, which refers to parents by GUID and to attributes by
 * name. The constructor starts every list empty, so callers can add items without null checks.
 */
namespace Brivitro.ApacheAtlasCatalog.Models.TypeModels
{
    public class EntityTypeModel
    {
        public string TypeGuid { get; set; }

        public List<string> ParentTypeGuid { get; set; }

        public string Name { get; set; }

        public string ServiceType { get; set; }

        public List<string> Attributes { get; set; }

        public List<string> RelationshipAttributes { get; set; }

        public EntityTypeModel()
        {
            ParentTypeGuid = new List<string>();
            Attributes = new List<string>();
            RelationshipAttributes = new List<string>();
        }
    }
}
