/*
 * Supplies the tab-separated column header used as the template for bulk term input. SetTemplate
 * extends it with one column for each visible term custom field.
 */
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Brivitro.App.Tools.CustomFields;
using Brivitro.CustomControls;
using Brivitro.DataProcessing;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.DataProcessing.Synchronize.Classes;
using Brivitro.Model.Data.OtherObjects;
using Brivitro.Resources;
using Brivitro.Shared.Enums;
using Brivitro.Tracking.Helpers.Tracking;

namespace Brivitro.App.Tools
{
    public class BulkTermsHelper : BulkHelper
    {
        public const string BULK_TERMS_HELPER_TEMPLATE = "Entry title\tEntry type\tParent entry title\tParent entry type\tDescription";

        public BulkTermsHelper() :base()
        {
            Template = BULK_TERMS_HELPER_TEMPLATE;
        }

        /// <summary>
        /// Appends each visible field title after a tab, e.g. fields Owner and Status give
        /// "...Description\tOwner\tStatus". A second call appends them again.
        /// </summary>
        public void SetTemplate(CustomFieldsSupport customFieldsSupport)
        {
            var customFields = customFieldsSupport.GetVisibleFields(SharedObjectTypeEnum.ObjectType.Term);

            StringBuilder stringBuilder = new StringBuilder();
            foreach (var customField in customFields)
            {
                stringBuilder.Append($"\t{customField.Title}");
            }

            Template += stringBuilder.ToString();
        }
    }
}
