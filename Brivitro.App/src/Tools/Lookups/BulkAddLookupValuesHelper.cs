/*
 * Builds the tab-separated header template used when lookup values are added in bulk.
 */
using Brivitro.App.Tools.CustomFields;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Model.Data.OtherObjects;
using Brivitro.Shared.Enums;
using System.Linq;
using System.Text;

namespace Brivitro.App.Tools.Lookups
{
    public class BulkAddLookupValuesHelper : BulkHelper
    {
        public const string BULK_ADD_LOOKUPS_HELPER_TEMPLATE = "Value\tTitle\tDescription";

        public BulkAddLookupValuesHelper()
        {
            this.Template = BULK_ADD_LOOKUPS_HELPER_TEMPLATE;
        }

        /// <summary>
        /// Appends a tab and the title of each visible lookup custom field. Fields titled Owner and
        /// Area give Value, Title, Description, Owner and Area joined by tabs. Each call appends
        /// again, so call it once per instance.
        /// </summary>
        public void SetTemplate(CustomFieldsSupport customFieldsSupport)
        {
            var userFields = customFieldsSupport.GetVisibleFields(SharedObjectTypeEnum.ObjectType.FieldLookup);
            StringBuilder sb = new StringBuilder();
            foreach (var item in userFields)
            {
                sb.Append($"\t{item.Title}");
            }
            this.Template += sb.ToString();
        }
    }
}
