/*
 * Holds one import row's imported and current values for the title, the description and 100 custom
 * field slots, and derives from them whether the row may be saved and whether anything in it is
 * selected. Subclasses supply the matched id. The save processors read IsValid and IsAnySelected
 * to pick rows, and read each value's selection to choose between imported and current values.
 * ClearData empties the current side when the match is dropped, and SetCustomFields fills the
 * selected custom fields from the matched object's data.
 */
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Model.Data.Common.Interfaces;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace Brivitro.App.ImportDescriptions.Tools
{
    /// <summary>
    /// One row of a descriptions import: the imported title, description and custom field values,
    /// with the current values of the catalog object the row was matched to.
    /// </summary>
    public abstract class ImportDataModel
    {
        /// <summary>
        /// Number of custom field slots in every row. Both the size of Fields and the index check
        /// in SetCustomFields depend on it, and the Field1 to Field100 properties assume exactly
        /// 100.
        /// </summary>
        public const int FieldsCount = 100;

        protected ImportDataModel()
        {
            // Slots are named field1 through field100 because the range starts at 1, while each
            // array index is one less.
            Fields = Enumerable.Range(1, FieldsCount).Select(i => new FieldData(string.Concat("field", i))).ToArray();
        }

        /// <summary>
        /// Id of the matched catalog object; null while the row is not matched.
        /// </summary>
        [Browsable(false)]
        public abstract int? IdProperty { get; }

        /// <summary>
        /// The title and description holders are created once per row and never replaced, since
        /// they are get-only.
        /// </summary>
        public OverwriteNamedDataModel<string> Title { get; } = new OverwriteNamedDataModel<string>("Title");

        public OverwriteNamedDataModel<string> Description { get; } = new OverwriteNamedDataModel<string>("Description");

        /// <summary>
        /// Custom field values; Fields[0] is field1, so Field1 through Field100 map to slots 0 through 99.
        /// </summary>
        [Browsable(false)]
        public FieldData[] Fields { get; }

        /// <summary>
        /// Each numbered property returns the same FieldData object held in Fields, so a change
        /// made through Field5 is seen at Fields[4].
        /// </summary>
        public FieldData Field1 => Fields[0];
        public FieldData Field2 => Fields[1];
        public FieldData Field3 => Fields[2];
        public FieldData Field4 => Fields[3];
        public FieldData Field5 => Fields[4];
        public FieldData Field6 => Fields[5];
        public FieldData Field7 => Fields[6];
        public FieldData Field8 => Fields[7];
        public FieldData Field9 => Fields[8];
        public FieldData Field10 => Fields[9];
        public FieldData Field11 => Fields[10];
        public FieldData Field12 => Fields[11];
        public FieldData Field13 => Fields[12];
        public FieldData Field14 => Fields[13];
        public FieldData Field15 => Fields[14];
        public FieldData Field16 => Fields[15];
        public FieldData Field17 => Fields[16];
        public FieldData Field18 => Fields[17];
        public FieldData Field19 => Fields[18];
        public FieldData Field20 => Fields[19];
        public FieldData Field21 => Fields[20];
        public FieldData Field22 => Fields[21];
        public FieldData Field23 => Fields[22];
        public FieldData Field24 => Fields[23];
        public FieldData Field25 => Fields[24];
        public FieldData Field26 => Fields[25];
        public FieldData Field27 => Fields[26];
        public FieldData Field28 => Fields[27];
        public FieldData Field29 => Fields[28];
        public FieldData Field30 => Fields[29];
        public FieldData Field31 => Fields[30];
        public FieldData Field32 => Fields[31];
        public FieldData Field33 => Fields[32];
        public FieldData Field34 => Fields[33];
        public FieldData Field35 => Fields[34];
        public FieldData Field36 => Fields[35];
        public FieldData Field37 => Fields[36];
        public FieldData Field38 => Fields[37];
        public FieldData Field39 => Fields[38];
        public FieldData Field40 => Fields[39];
        public FieldData Field41 => Fields[40];
        public FieldData Field42 => Fields[41];
        public FieldData Field43 => Fields[42];
        public FieldData Field44 => Fields[43];
        public FieldData Field45 => Fields[44];
        public FieldData Field46 => Fields[45];
        public FieldData Field47 => Fields[46];
        public FieldData Field48 => Fields[47];
        public FieldData Field49 => Fields[48];
        public FieldData Field50 => Fields[49];
        public FieldData Field51 => Fields[50];
        public FieldData Field52 => Fields[51];
        public FieldData Field53 => Fields[52];
        public FieldData Field54 => Fields[53];
        public FieldData Field55 => Fields[54];
        public FieldData Field56 => Fields[55];
        public FieldData Field57 => Fields[56];
        public FieldData Field58 => Fields[57];
        public FieldData Field59 => Fields[58];
        public FieldData Field60 => Fields[59];
        public FieldData Field61 => Fields[60];
        public FieldData Field62 => Fields[61];
        public FieldData Field63 => Fields[62];
        public FieldData Field64 => Fields[63];
        public FieldData Field65 => Fields[64];
        public FieldData Field66 => Fields[65];
        public FieldData Field67 => Fields[66];
        public FieldData Field68 => Fields[67];
        public FieldData Field69 => Fields[68];
        public FieldData Field70 => Fields[69];
        public FieldData Field71 => Fields[70];
        public FieldData Field72 => Fields[71];
        public FieldData Field73 => Fields[72];
        public FieldData Field74 => Fields[73];
        public FieldData Field75 => Fields[74];
        public FieldData Field76 => Fields[75];
        public FieldData Field77 => Fields[76];
        public FieldData Field78 => Fields[77];
        public FieldData Field79 => Fields[78];
        public FieldData Field80 => Fields[79];
        public FieldData Field81 => Fields[80];
        public FieldData Field82 => Fields[81];
        public FieldData Field83 => Fields[82];
        public FieldData Field84 => Fields[83];
        public FieldData Field85 => Fields[84];
        public FieldData Field86 => Fields[85];
        public FieldData Field87 => Fields[86];
        public FieldData Field88 => Fields[87];
        public FieldData Field89 => Fields[88];
        public FieldData Field90 => Fields[89];
        public FieldData Field91 => Fields[90];
        public FieldData Field92 => Fields[91];
        public FieldData Field93 => Fields[92];
        public FieldData Field94 => Fields[93];
        public FieldData Field95 => Fields[94];
        public FieldData Field96 => Fields[95];
        public FieldData Field97 => Fields[96];
        public FieldData Field98 => Fields[97];
        public FieldData Field99 => Fields[98];
        public FieldData Field100 => Fields[99];

        /// <summary>
        /// A row can be saved only when it was matched to a catalog object.
        /// </summary>
        [Browsable(false)]
        public virtual bool IsValid => IdProperty.HasValue;

        /// <summary>
        /// True when the title, the description or any of the 100 slots is selected; Any stops at
        /// the first selected slot.
        /// </summary>
        [Browsable(false)]
        public bool IsAnySelected => Title.IsSelected || Description.IsSelected || Fields.Any(@field => @field.IsSelected);

        /// <summary>
        /// A matched row shows the ok icon and any other row shows the question icon; because
        /// IsValid is virtual, a subclass that overrides it changes the icon as well.
        /// </summary>
        public virtual Image StatusImage => IsValid ? Brivitro.Resources.Resources.ok_16 : Brivitro.Resources.Resources.question_16;

        /// <summary>
        /// Drops the match: every current value is cleared. The imported values stay.
        /// </summary>
        public virtual void ClearData()
        {
            Title.ClearCurrentValue();
            Description.ClearCurrentValue();
            // All 100 slots are cleared, whether selected or not, so no current value of the old
            // match remains.
            foreach (FieldData field in Fields)
            {
                field.ClearCurrentValue();
            }
        }

        /// <summary>
        /// Takes the current values of the selected custom fields from the matched object.
        /// </summary>
        public void SetCustomFields(IEnumerable<CustomFieldRowExtended> selectedCustomFields, ICustomFieldsDataAccess data)
        {
            // If either argument is null, every slot is left unchanged.
            if (selectedCustomFields == null || data == null)
            {
                return;
            }
            foreach (CustomFieldRowExtended customField in selectedCustomFields)
            {
                // ColumnIndexInArray is a zero-based slot index: an index of 4 writes Fields[4],
                // which is shown as Field5.
                int index = customField.ColumnIndexInArray;
                // An index below 0, or of 100 and above, is skipped instead of throwing.
                if (index >= 0 && index < FieldsCount)
                {
                    // Slots of fields not listed in selectedCustomFields keep their current
                    // values.
                    Fields[index].CurrentValue = data.GetField(customField.FieldName);
                }
            }
        }

        /// <summary>
        /// Cuts the value to maxLength characters; null stays null.
        /// </summary>
        public static string ShortenedString(string value, int maxLength)
        {
            // Example: ShortenedString("abcdef", 4) returns "abcd", while a value no longer than
            // maxLength is returned unchanged.
            return value != null && value.Length > maxLength ? value.Substring(0, maxLength) : value;
        }
    }
}
