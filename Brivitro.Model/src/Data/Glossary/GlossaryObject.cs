/*
 * Holds a glossary's id, title and description plus the custom-field data of CustomFieldsData;
 * DocumentationId may be null.
 */
namespace Brivitro.Model.Data.Glossary
{
    public class GlossaryObject : Brivitro.Model.Data.Common.CustomFields.CustomFieldsData, Brivitro.Model.Data.Common.Interfaces.IDescription
    {
        public int? DocumentationId { get; set; }
        public int Id { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
    }
}
