/*
 * Groups a classificator title with its custom field and its CustomFieldRow, plus a flag for
 * whether the field was inserted.
 */
using Brivitro.DataProcessing.Synchronize.Classes;
using Brivitro.Model.Data.Classificator;

namespace Brivitro.DataProcessing.Classificator
{
    public class ClassificatorCustomFieldContainer
    {
        public string ClassificatorTitle { get; set; }
        public ClassificatorCustomField ClassificatorCustomField { get; set; }
        public CustomFieldRow CustomField { get; set; }
        public bool IsInserted { get; set; }
    }
}
