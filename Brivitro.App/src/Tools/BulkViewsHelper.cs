/*
 * Supplies the fixed tab-separated column header used as the template for bulk view field input.
 */
using System.Windows.Forms;
using Brivitro.DataProcessing.Synchronize.Classes;

namespace Brivitro.App.Tools
{
    public class BulkViewsHelper : BulkHelper
    {
        public const string BULK_VIEWS_HELPER_TEMPLATE = "Schema\tView name\tField name\tData type\tSize\tNullable\tDefault value\tComputedFormula\tIdentity\tTitle\tDescription";

        public BulkViewsHelper() :base()
        {
            Template = BULK_VIEWS_HELPER_TEMPLATE;
        }
    }
}
