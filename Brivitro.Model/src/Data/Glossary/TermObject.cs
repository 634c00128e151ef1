using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.CustomFields;
using System.Collections.Generic;
namespace Brivitro.Model.Data.Glossary
{
    public class TermObject : Brivitro.Model.Data.Common.CustomFields.CustomFieldsData, ICustomFieldsDataAccess, StewardHub.Interfaces.IObjectWithNodesForHyperlinkEdit
    {
        public string[] Fields { get; set; } = new string[FieldsCount];
        public int Id { get; set; }
        public int? TermId { get; set; }
        /// <summary>
        /// Object type code of terms (SharedObjectTypeEnum).
        /// </summary>
        public string ObjectType { get; set; } = Brivitro.Shared.Enums.SharedObjectTypeEnum.TypeToString(Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.Term);
        /// <summary>
        /// The parent entry in the glossary's hierarchy; null for a top-level entry.
        /// </summary>
        public int? ParentId { get; set; }

        /// <summary>
        /// Whether a description of this term can be generated with AI in the web catalog.
        /// </summary>
        public bool GenerateDescriptionAIIsSupported { get; set; }
        public int? TypeId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string DescriptionPlain { get; set; }
        public int? WorkflowStatusId { get; set; }
        public string DatabaseClass { get; set; }
        public int? DatabaseId { get; set; }
        public bool? DatabaseShowSchema { get; set; }
        public bool? DatabaseShowSchemaOverride { get; set; }
        public string DatabaseTitle { get; set; }
        public string DatabaseType { get; set; }
        public int? TypeIconId { get; set; }
        public int TypeSort { get; set; }
        public string TypeTitle { get; set; }
        public System.Collections.Generic.IEnumerable<Brivitro.Model.Data.Common.Interfaces.IDomainsAreasLinkSelectable> UpdatedLinkedDomainsAndAreas { get; set; }
    }
}
