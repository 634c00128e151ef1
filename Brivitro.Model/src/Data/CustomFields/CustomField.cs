/*
 * A custom field's definition: its ids and class, code, title, field name, type, format, position,
 * pin value, change flags and one visibility flag per kind of object. The copy constructor fills a
 * new instance by reading each public property of the given field through reflection and writing
 * it to the new one, so a property added later is copied too without editing the constructor.
 */
namespace Brivitro.Model.Data.CustomFields
{
    public class CustomField
    {
        public string CustomFieldClassName { get; set; }
        public int CustomFieldId { get; set; }
        public int? CustomFieldClassId { get; set; }
        public string Code { get; set; }
        public string Title { get; set; }
        public string FieldName { get; set; }
        public string Type { get; set; }
        public string Description { get; set; }
        public string Definition { get; set; }
        public string Format { get; set; }
        public int OrdinalPosition { get; set; }
        public int Pinned { get; set; }
        public bool IsToDelete { get; set; }
        public bool? IsOverridingNormalField { get; set; }
        public CustomFieldChangeTypeEnum.GeneralTypeChangeEnum? GeneralTypeChange { get; set; }
        public bool TableVisibility { get; set; }
        public bool ColumnVisibility { get; set; }
        public bool ColumnLineageVisibility { get; set; }
        public bool RelationVisibility { get; set; }
        public bool KeyVisibility { get; set; }
        public bool TriggerVisibility { get; set; }
        public bool ProcedureVisibility { get; set; }
        public bool ParameterVisibility { get; set; }
        public bool ReportVisibility { get; set; }
        public bool DocumentationVisibility { get; set; }
        public bool DomainVisibility { get; set; }
        public bool AreaVisibility { get; set; }
        public bool TermVisibility { get; set; }
        public bool LookupVisibility { get; set; }
        public bool LookupValueVisibility { get; set; }

        public CustomField()
        {
        }

        /// <summary>
        /// Copies every property of the given field.
        /// </summary>
        public CustomField(CustomField customField)
        {
            // Properties come from CustomField itself, so a derived source gives only these
            // values; the source must not be null.
            foreach (System.Reflection.PropertyInfo property in typeof(CustomField).GetProperties())
            {
                // A get-only or set-only property is skipped, since SetValue or GetValue would
                // throw on it.
                if (property.CanRead && property.CanWrite)
                {
                    // Every property holds a string, number, bool or enum, so the copy shares no
                    // changeable state with its source.
                    property.SetValue(this, property.GetValue(customField));
                }
            }
        }
    }
}
