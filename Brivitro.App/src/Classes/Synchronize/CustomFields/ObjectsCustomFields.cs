/*
 * Holds one array of custom-field rows and exposes a filtered view of it for each kind of
 * documented object. Each view casts a row's CustomField to CustomFieldRow and keeps the rows
 * whose matching visibility flag is set. The filters run again on every property read and build a
 * new array each time, so changing a returned filtered array does not change the stored one.
 * AllCustomFields, by contrast, hands back the stored array itself.
 */
using Brivitro.DataProcessing.Synchronize.Classes;
using Brivitro.Import.Interfaces;
using System.Linq;

namespace Brivitro.App.Classes.Synchronize.CustomFields
{
    public class ObjectsCustomFields : IObjectsCustomFields
    {
        private readonly IDocumentationCustomFieldRow[] customFields;

        public ObjectsCustomFields(IDocumentationCustomFieldRow[] customFields)
        {
            // A null argument becomes an empty array, so every filter below works on a real source
            // and yields an empty array instead of failing.
            this.customFields = customFields ?? new IDocumentationCustomFieldRow[0];
        }

        public IDocumentationCustomFieldRow[] AllCustomFields => customFields;

        /// <summary>
        /// The cast expects each row's CustomField to be a CustomFieldRow; a row holding another
        /// type makes the read throw InvalidCastException.
        /// </summary>
        public IDocumentationCustomFieldRow[] TableObjectsCustomFields => customFields.
            Where(x => ((CustomFieldRow)x.CustomField).TableVisibility).ToArray();

        public IDocumentationCustomFieldRow[] ColumnsCustomFields => customFields.
            Where(x => ((CustomFieldRow)x.CustomField).ColumnVisibility).ToArray();

        public IDocumentationCustomFieldRow[] ProgramObjectsCustomFields => customFields.
            Where(x => ((CustomFieldRow)x.CustomField).ProcedureVisibility).ToArray();

        public IDocumentationCustomFieldRow[] ReportsCustomFields => customFields.
            Where(x => ((CustomFieldRow)x.CustomField).ReportVisibility).ToArray();

        public IDocumentationCustomFieldRow[] ParametersCustomFields => customFields.
            Where(x => ((CustomFieldRow)x.CustomField).ParameterVisibility).ToArray();

        public IDocumentationCustomFieldRow[] RelationsCustomFields => customFields.
            Where(x => ((CustomFieldRow)x.CustomField).RelationVisibility).ToArray();

        public IDocumentationCustomFieldRow[] KeysCustomFields => customFields.
            Where(x => ((CustomFieldRow)x.CustomField).KeyVisibility).ToArray();

        public IDocumentationCustomFieldRow[] TriggersCustomFields => customFields.
            Where(x => ((CustomFieldRow)x.CustomField).TriggerVisibility).ToArray();

        /// <summary>
        /// Lineage uses the column-lineage flag rather than the column flag, so a field can appear
        /// on columns without appearing in lineage.
        /// </summary>
        public IDocumentationCustomFieldRow[] LineageCustomFields => customFields.
            Where(x => ((CustomFieldRow)x.CustomField).ColumnLineageVisibility).ToArray();
    }
}
