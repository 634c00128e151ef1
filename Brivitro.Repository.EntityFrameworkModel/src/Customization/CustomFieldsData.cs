/*
 * Keeps all custom field values of an object in one private string array and exposes that array
 * two ways. Field1 to Field100 can be mapped by name, and the unmapped Fields array can be looped
 * over by index. Every FieldN getter and setter reads or writes slot N minus one, so the two views
 * always agree. The staging models that derive from this class inherit both views without
 * declaring any field columns themselves.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Brivitro.Repository.EntityFrameworkModel.Customization
{
    /// <summary>
    /// Base for entities and query results that carry the one hundred generic custom field columns
    /// field1 to field100. Field1 through Field100 are the mapped properties; Fields gives the same
    /// values by zero-based position, so Fields[0] is Field1.
    /// </summary>
    public class CustomFieldsData
    {
        /// <summary>
        /// Number of custom field columns each object carries.
        /// </summary>
        public const int FieldsCount = 100;

        /// <summary>
        /// The field initializer runs before any constructor body, including those of derived
        /// classes, so the array exists before Entity Framework or a caller sets a FieldN property.
        /// Each instance gets its own array of FieldsCount elements, all null until written. Being
        /// readonly, the reference is never replaced, so Fields always returns this same array, not
        /// a copy. For example, Fields[99] = "x" makes Field100 return "x".
        /// </summary>
        private readonly string[] fields = new string[FieldsCount];

        /// <summary>
        /// The field values by position; writing an element changes the matching FieldN property.
        /// Not mapped to a column.
        /// </summary>
        [NotMapped]
        public string[] Fields => fields;

        /// <summary>
        /// Field1 uses index 0, and every property below follows the same rule of number minus one,
        /// so Field37 reads fields[36]. Writing Field1 and then Fields[0] keeps whichever value
        /// came last, because both go to the same slot.
        /// </summary>
        public string Field1 { get => fields[0]; set => fields[0] = value; }
        public string Field2 { get => fields[1]; set => fields[1] = value; }
        public string Field3 { get => fields[2]; set => fields[2] = value; }
        public string Field4 { get => fields[3]; set => fields[3] = value; }
        public string Field5 { get => fields[4]; set => fields[4] = value; }
        public string Field6 { get => fields[5]; set => fields[5] = value; }
        public string Field7 { get => fields[6]; set => fields[6] = value; }
        public string Field8 { get => fields[7]; set => fields[7] = value; }
        public string Field9 { get => fields[8]; set => fields[8] = value; }
        /// <summary>
        /// Keep each index one below the property's number when adding or editing these. With index
        /// 10 here, Field10 and Field11 would share a slot and one of their values would be lost.
        /// </summary>
        public string Field10 { get => fields[9]; set => fields[9] = value; }
        public string Field11 { get => fields[10]; set => fields[10] = value; }
        public string Field12 { get => fields[11]; set => fields[11] = value; }
        public string Field13 { get => fields[12]; set => fields[12] = value; }
        public string Field14 { get => fields[13]; set => fields[13] = value; }
        public string Field15 { get => fields[14]; set => fields[14] = value; }
        public string Field16 { get => fields[15]; set => fields[15] = value; }
        public string Field17 { get => fields[16]; set => fields[16] = value; }
        public string Field18 { get => fields[17]; set => fields[17] = value; }
        public string Field19 { get => fields[18]; set => fields[18] = value; }
        public string Field20 { get => fields[19]; set => fields[19] = value; }
        public string Field21 { get => fields[20]; set => fields[20] = value; }
        public string Field22 { get => fields[21]; set => fields[21] = value; }
        public string Field23 { get => fields[22]; set => fields[22] = value; }
        public string Field24 { get => fields[23]; set => fields[23] = value; }
        public string Field25 { get => fields[24]; set => fields[24] = value; }
        public string Field26 { get => fields[25]; set => fields[25] = value; }
        public string Field27 { get => fields[26]; set => fields[26] = value; }
        public string Field28 { get => fields[27]; set => fields[27] = value; }
        public string Field29 { get => fields[28]; set => fields[28] = value; }
        public string Field30 { get => fields[29]; set => fields[29] = value; }
        public string Field31 { get => fields[30]; set => fields[30] = value; }
        public string Field32 { get => fields[31]; set => fields[31] = value; }
        public string Field33 { get => fields[32]; set => fields[32] = value; }
        public string Field34 { get => fields[33]; set => fields[33] = value; }
        public string Field35 { get => fields[34]; set => fields[34] = value; }
        public string Field36 { get => fields[35]; set => fields[35] = value; }
        public string Field37 { get => fields[36]; set => fields[36] = value; }
        public string Field38 { get => fields[37]; set => fields[37] = value; }
        public string Field39 { get => fields[38]; set => fields[38] = value; }
        public string Field40 { get => fields[39]; set => fields[39] = value; }
        public string Field41 { get => fields[40]; set => fields[40] = value; }
        public string Field42 { get => fields[41]; set => fields[41] = value; }
        public string Field43 { get => fields[42]; set => fields[42] = value; }
        public string Field44 { get => fields[43]; set => fields[43] = value; }
        public string Field45 { get => fields[44]; set => fields[44] = value; }
        public string Field46 { get => fields[45]; set => fields[45] = value; }
        public string Field47 { get => fields[46]; set => fields[46] = value; }
        public string Field48 { get => fields[47]; set => fields[47] = value; }
        public string Field49 { get => fields[48]; set => fields[48] = value; }
        /// <summary>
        /// Values pass through unchanged: nothing checks, trims or converts them. An empty string
        /// and null therefore stay distinct, and writing null simply clears slot 49.
        /// </summary>
        public string Field50 { get => fields[49]; set => fields[49] = value; }
        public string Field51 { get => fields[50]; set => fields[50] = value; }
        public string Field52 { get => fields[51]; set => fields[51] = value; }
        public string Field53 { get => fields[52]; set => fields[52] = value; }
        public string Field54 { get => fields[53]; set => fields[53] = value; }
        public string Field55 { get => fields[54]; set => fields[54] = value; }
        public string Field56 { get => fields[55]; set => fields[55] = value; }
        public string Field57 { get => fields[56]; set => fields[56] = value; }
        public string Field58 { get => fields[57]; set => fields[57] = value; }
        public string Field59 { get => fields[58]; set => fields[58] = value; }
        public string Field60 { get => fields[59]; set => fields[59] = value; }
        public string Field61 { get => fields[60]; set => fields[60] = value; }
        public string Field62 { get => fields[61]; set => fields[61] = value; }
        public string Field63 { get => fields[62]; set => fields[62] = value; }
        public string Field64 { get => fields[63]; set => fields[63] = value; }
        public string Field65 { get => fields[64]; set => fields[64] = value; }
        public string Field66 { get => fields[65]; set => fields[65] = value; }
        public string Field67 { get => fields[66]; set => fields[66] = value; }
        public string Field68 { get => fields[67]; set => fields[67] = value; }
        public string Field69 { get => fields[68]; set => fields[68] = value; }
        public string Field70 { get => fields[69]; set => fields[69] = value; }
        public string Field71 { get => fields[70]; set => fields[70] = value; }
        public string Field72 { get => fields[71]; set => fields[71] = value; }
        public string Field73 { get => fields[72]; set => fields[72] = value; }
        public string Field74 { get => fields[73]; set => fields[73] = value; }
        public string Field75 { get => fields[74]; set => fields[74] = value; }
        public string Field76 { get => fields[75]; set => fields[75] = value; }
        public string Field77 { get => fields[76]; set => fields[76] = value; }
        public string Field78 { get => fields[77]; set => fields[77] = value; }
        public string Field79 { get => fields[78]; set => fields[78] = value; }
        /// <summary>
        /// Fields has no setter, so one object's values cannot be swapped in by assigning another
        /// object's array. Copying means assigning each FieldN, or each Fields element, in turn.
        /// </summary>
        public string Field80 { get => fields[79]; set => fields[79] = value; }
        public string Field81 { get => fields[80]; set => fields[80] = value; }
        public string Field82 { get => fields[81]; set => fields[81] = value; }
        public string Field83 { get => fields[82]; set => fields[82] = value; }
        public string Field84 { get => fields[83]; set => fields[83] = value; }
        public string Field85 { get => fields[84]; set => fields[84] = value; }
        public string Field86 { get => fields[85]; set => fields[85] = value; }
        public string Field87 { get => fields[86]; set => fields[86] = value; }
        public string Field88 { get => fields[87]; set => fields[87] = value; }
        public string Field89 { get => fields[88]; set => fields[88] = value; }
        public string Field90 { get => fields[89]; set => fields[89] = value; }
        public string Field91 { get => fields[90]; set => fields[90] = value; }
        public string Field92 { get => fields[91]; set => fields[91] = value; }
        public string Field93 { get => fields[92]; set => fields[92] = value; }
        public string Field94 { get => fields[93]; set => fields[93] = value; }
        public string Field95 { get => fields[94]; set => fields[94] = value; }
        public string Field96 { get => fields[95]; set => fields[95] = value; }
        public string Field97 { get => fields[96]; set => fields[96] = value; }
        public string Field98 { get => fields[97]; set => fields[97] = value; }
        public string Field99 { get => fields[98]; set => fields[98] = value; }
        /// <summary>
        /// Field100 reads the last slot, index 99, which is FieldsCount minus one. The indexes are
        /// written out by hand, so FieldsCount must stay at least 100. At 99, the array would hold
        /// slots 0 to 98, and reading or writing Field100 would throw IndexOutOfRangeException.
        /// Raising FieldsCount above 100 adds slots that only Fields can reach.
        /// </summary>
        public string Field100 { get => fields[99]; set => fields[99] = value; }
    }
}
