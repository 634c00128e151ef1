/*
 * Copies one custom field class's id, code, name and sort order from a CustomFieldClassObject into
 * a plain row, whose text form is its name alone, e.g. for showing it in a list.
 */
using Brivitro.Model.Data.CustomFields;

namespace Brivitro.DataProcessing.Synchronize.Classes
{
    public class CustomFieldClassRow
    {
        public int CustomFieldClassId { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public int Sort { get; set; }

        public CustomFieldClassRow(CustomFieldClassObject row)
        {
            this.CustomFieldClassId = row.CustomFieldClassId;
            this.Code = row.Code;
            this.Name = row.Name;
            this.Sort = row.Sort;
        }

        public override string ToString()
        {
            return this.Name;
        }   
    }
}
