using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.CustomFields;
using System.Collections.Generic;
namespace Brivitro.Model.Data.Glossary
{
    public class TermObject : ICustomFieldsDataAccess, StewardHub.Interfaces.IObjectWithNodesForHyperlinkEdit
    {
        public string[] Fields { get; set; } = new string[100];
        public Dictionary<string, CustomFieldWithValue> CustomFields { get; set; }
        public int? TermId { get; set; }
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
    }
}
