using Brivitro.Model.Data.OtherObjects;
using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.StewardHub.Models
{
    public class LookupForStewardHub
    {
        public int Counter { get; set; }
        public string DatabaseClass { get; set; }
        public bool? DatabaseDatabaseShowSchema { get; set; }
        public bool? DatabaseMultipleSchemas { get; set; }
        public string DatabaseName { get; set; }
        public bool? DatabaseShowSchemaOverride { get; set; }
        public string DatabaseTitle { get; set; }
        public string DatabaseType { get; set; }
        public string Host { get; set; }
        public int Id { get; set; }
        public int DatabaseId { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        /// <summary>True once nothing is left to review for the lookup.</summary>
        public bool Completed { get; set; }

        /// <summary>"name (title)", the title only when it is given.</summary>
        public string NameWithTitle => string.IsNullOrEmpty(Title) ? Name : Name + " (" + Title + ")";

        /// <summary>The node of the lookup, in its documentation.</summary>
        public NodeForHyperLinkEdit ObjectNode => new NodeForHyperLinkEdit(new NodeData(Id, SharedObjectTypeEnum.ObjectType.Lookup, null,
            null, null, null, DatabaseId, SharedObjectTypeEnum.ObjectType.Database, SharedDatabaseClassEnum.StringToType(DatabaseClass, true), null, null),
            NameWithTitle);

        /// <summary>The node of the documentation the lookup belongs to.</summary>
        public NodeForHyperLinkEdit DocumentationNode => DocumentedObjectNodes.CreateDocumentationNode(DatabaseId, DatabaseType, DatabaseClass, DatabaseTitle);
    }
}
