/*
 * Holds up to 100 string custom field values in one array. They can be addressed as properties
 * Field1 to Field100, by 1-based ordinal position, or by field names whose text after the first
 * five characters is the number. Initialize must run before any access, because it creates both
 * the array and the active-position set; the reader overload then fills every slot from columns
 * field1 to field100. SetField and SetFieldAsActive record 1-based positions in the active set,
 * and GetActiveFieldsOrdinalPositions hands that set out. The static helpers turn names into
 * indexes and into property names.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace Brivitro.Data.Base.Commands.Results.Base;

    /// <summary>
    /// Allows binary serialization, which DataProcessing.DeepCopy needs in order to copy an
    /// instance.
    /// </summary>
    [Serializable]
    public class CustomFieldsData : IInitializable
    {
        /// <summary>
        /// Null until Initialize runs, and 100 slots afterwards. Slot i holds field number i + 1,
        /// so Fields[0] backs Field1.
        /// </summary>
        public String[] Fields { get; private set; }
        /// <summary>
        /// Stores the 1-based positions of fields marked active, for example 3 for field3. Because
        /// it is a set, marking a field twice keeps one entry. Initialize replaces it with an empty
        /// set.
        /// </summary>
        private HashSet<Int32> activeFieldsOrdinalPositions;

        /// <summary>
        /// Each FieldN property reads and writes Fields[N - 1] directly, so it throws if Initialize
        /// has not run. The property names match what GetFieldPropertyName returns, for example
        /// field7 becomes Field7.
        /// </summary>
        public String Field1 { get => Fields[0] ; set => Fields[0] = value; }
        public String Field2 { get => Fields[1]; set => Fields[1] = value; }
        public String Field3 { get => Fields[2]; set => Fields[2] = value; }
        public String Field4 { get => Fields[3]; set => Fields[3] = value; }
        public String Field5 { get => Fields[4]; set => Fields[4] = value; }
        public String Field6 { get => Fields[5]; set => Fields[5] = value; }
        public String Field7 { get => Fields[6]; set => Fields[6] = value; }
        public String Field8 { get => Fields[7]; set => Fields[7] = value; }
        public String Field9 { get => Fields[8]; set => Fields[8] = value; }
        public String Field10 { get => Fields[9]; set => Fields[9] = value; }
        public String Field11 { get => Fields[10]; set => Fields[10] = value; }
        public String Field12 { get => Fields[11]; set => Fields[11] = value; }
        public String Field13 { get => Fields[12]; set => Fields[12] = value; }
        public String Field14 { get => Fields[13]; set => Fields[13] = value; }
        public String Field15 { get => Fields[14]; set => Fields[14] = value; }
        public String Field16 { get => Fields[15]; set => Fields[15] = value; }
        public String Field17 { get => Fields[16]; set => Fields[16] = value; }
        public String Field18 { get => Fields[17]; set => Fields[17] = value; }
        public String Field19 { get => Fields[18]; set => Fields[18] = value; }
        public String Field20 { get => Fields[19]; set => Fields[19] = value; }
        public String Field21 { get => Fields[20]; set => Fields[20] = value; }
        public String Field22 { get => Fields[21]; set => Fields[21] = value; }
        public String Field23 { get => Fields[22]; set => Fields[22] = value; }
        public String Field24 { get => Fields[23]; set => Fields[23] = value; }
        public String Field25 { get => Fields[24]; set => Fields[24] = value; }
        public String Field26 { get => Fields[25]; set => Fields[25] = value; }
        public String Field27 { get => Fields[26]; set => Fields[26] = value; }
        public String Field28 { get => Fields[27]; set => Fields[27] = value; }
        public String Field29 { get => Fields[28]; set => Fields[28] = value; }
        public String Field30 { get => Fields[29]; set => Fields[29] = value; }
        public String Field31 { get => Fields[30]; set => Fields[30] = value; }
        public String Field32 { get => Fields[31]; set => Fields[31] = value; }
        public String Field33 { get => Fields[32]; set => Fields[32] = value; }
        public String Field34 { get => Fields[33]; set => Fields[33] = value; }
        public String Field35 { get => Fields[34]; set => Fields[34] = value; }
        public String Field36 { get => Fields[35]; set => Fields[35] = value; }
        public String Field37 { get => Fields[36]; set => Fields[36] = value; }
        public String Field38 { get => Fields[37]; set => Fields[37] = value; }
        public String Field39 { get => Fields[38]; set => Fields[38] = value; }
        public String Field40 { get => Fields[39]; set => Fields[39] = value; }
        public String Field41 { get => Fields[40]; set => Fields[40] = value; }
        public String Field42 { get => Fields[41]; set => Fields[41] = value; }
        public String Field43 { get => Fields[42]; set => Fields[42] = value; }
        public String Field44 { get => Fields[43]; set => Fields[43] = value; }
        public String Field45 { get => Fields[44]; set => Fields[44] = value; }
        public String Field46 { get => Fields[45]; set => Fields[45] = value; }
        public String Field47 { get => Fields[46]; set => Fields[46] = value; }
        public String Field48 { get => Fields[47]; set => Fields[47] = value; }
        public String Field49 { get => Fields[48]; set => Fields[48] = value; }
        public String Field50 { get => Fields[49]; set => Fields[49] = value; }
        public String Field51 { get => Fields[50]; set => Fields[50] = value; }
        public String Field52 { get => Fields[51]; set => Fields[51] = value; }
        public String Field53 { get => Fields[52]; set => Fields[52] = value; }
        public String Field54 { get => Fields[53]; set => Fields[53] = value; }
        public String Field55 { get => Fields[54]; set => Fields[54] = value; }
        public String Field56 { get => Fields[55]; set => Fields[55] = value; }
        public String Field57 { get => Fields[56]; set => Fields[56] = value; }
        public String Field58 { get => Fields[57]; set => Fields[57] = value; }
        public String Field59 { get => Fields[58]; set => Fields[58] = value; }
        public String Field60 { get => Fields[59]; set => Fields[59] = value; }
        public String Field61 { get => Fields[60]; set => Fields[60] = value; }
        public String Field62 { get => Fields[61]; set => Fields[61] = value; }
        public String Field63 { get => Fields[62]; set => Fields[62] = value; }
        public String Field64 { get => Fields[63]; set => Fields[63] = value; }
        public String Field65 { get => Fields[64]; set => Fields[64] = value; }
        public String Field66 { get => Fields[65]; set => Fields[65] = value; }
        public String Field67 { get => Fields[66]; set => Fields[66] = value; }
        public String Field68 { get => Fields[67]; set => Fields[67] = value; }
        public String Field69 { get => Fields[68]; set => Fields[68] = value; }
        public String Field70 { get => Fields[69]; set => Fields[69] = value; }
        public String Field71 { get => Fields[70]; set => Fields[70] = value; }
        public String Field72 { get => Fields[71]; set => Fields[71] = value; }
        public String Field73 { get => Fields[72]; set => Fields[72] = value; }
        public String Field74 { get => Fields[73]; set => Fields[73] = value; }
        public String Field75 { get => Fields[74]; set => Fields[74] = value; }
        public String Field76 { get => Fields[75]; set => Fields[75] = value; }
        public String Field77 { get => Fields[76]; set => Fields[76] = value; }
        public String Field78 { get => Fields[77]; set => Fields[77] = value; }
        public String Field79 { get => Fields[78]; set => Fields[78] = value; }
        public String Field80 { get => Fields[79]; set => Fields[79] = value; }
        public String Field81 { get => Fields[80]; set => Fields[80] = value; }
        public String Field82 { get => Fields[81]; set => Fields[81] = value; }
        public String Field83 { get => Fields[82]; set => Fields[82] = value; }
        public String Field84 { get => Fields[83]; set => Fields[83] = value; }
        public String Field85 { get => Fields[84]; set => Fields[84] = value; }
        public String Field86 { get => Fields[85]; set => Fields[85] = value; }
        public String Field87 { get => Fields[86]; set => Fields[86] = value; }
        public String Field88 { get => Fields[87]; set => Fields[87] = value; }
        public String Field89 { get => Fields[88]; set => Fields[88] = value; }
        public String Field90 { get => Fields[89]; set => Fields[89] = value; }
        public String Field91 { get => Fields[90]; set => Fields[90] = value; }
        public String Field92 { get => Fields[91]; set => Fields[91] = value; }
        public String Field93 { get => Fields[92]; set => Fields[92] = value; }
        public String Field94 { get => Fields[93]; set => Fields[93] = value; }
        public String Field95 { get => Fields[94]; set => Fields[94] = value; }
        public String Field96 { get => Fields[95]; set => Fields[95] = value; }
        public String Field97 { get => Fields[96]; set => Fields[96] = value; }
        public String Field98 { get => Fields[97]; set => Fields[97] = value; }
        public String Field99 { get => Fields[98]; set => Fields[98] = value; }
        /// <summary>
        /// Backed by index 99, the highest valid slot given the array of 100 that Initialize
        /// creates.
        /// </summary>
        public String Field100 { get => Fields[99]; set => Fields[99] = value; }

        /// <summary>
        /// Returns the set itself rather than a copy, so positions added later by SetField or
        /// SetFieldAsActive show up in it. It is null before Initialize.
        /// </summary>
        public IEnumerable<Int32> GetActiveFieldsOrdinalPositions()
        {
            return activeFieldsOrdinalPositions;
        }
        /// <summary>
        /// Takes a 1-based position: 1 reads Fields[0] and 100 reads Fields[99]. Position 0 or 101
        /// throws IndexOutOfRangeException.
        /// </summary>
        public String GetFieldByOrdinalPosition(Int32 ordinalPosition)
        {
            return Fields[ordinalPosition - 1];// ASSUMPTION - there exact 100 DWide fields
        }

        /// <summary>
        /// Drops the first five characters of the name and parses the rest, so field12 gives 12.
        /// The dropped text is not checked, so Field12 also gives 12. A name of exactly five
        /// characters, or one with a non-numeric tail, throws ArgumentException; a shorter name
        /// makes Remove throw ArgumentOutOfRangeException. A number outside 1 to 100 is returned as
        /// parsed and only fails later when used as an index.
        /// </summary>
        public static Int32 GetFieldColumnIndex(String fieldName) 
        {
            if (Int32.TryParse(fieldName.Remove(0, 5), out Int32 columnIndexInArray))
                return columnIndexInArray;
            throw new ArgumentException(String.Concat("The field name \"", fieldName, "\" is invalid. Unable to parse field index."));
        }
        /// <summary>
        /// Shifts the 1-based number to an array index, so field12 gives 11.
        /// </summary>
        public static Int32 GetFieldColumnIndexInArray(String fieldName)
        {
            return GetFieldColumnIndex(fieldName) - 1;
        }

        /// <summary>
        /// Reads by field name through the 0-based index. It throws on malformed names or on
        /// numbers outside 1 to 100.
        /// </summary>
        public String GetField(String fieldName)
        {
            return Fields[GetFieldColumnIndexInArray(fieldName)];
        }

        /// <summary>
        /// Stores the value first and then, if isActive is true, records the 1-based number.
        /// Passing false never removes an earlier active mark. A bad index throws before either
        /// step takes effect.
        /// </summary>
        public void SetField(String fieldName, String value, Boolean isActive)
        {
            var columnIndex = GetFieldColumnIndex(fieldName);
            var columnIndexInArray = columnIndex - 1;
            Fields[columnIndexInArray] = value;
            if (isActive)
                activeFieldsOrdinalPositions.Add(columnIndex);
            return;
        }

        /// <summary>
        /// Marks a field active without touching its value. The number is added as parsed, with no
        /// check against the 100 slots.
        /// </summary>
        public void SetFieldAsActive(String fieldName)
        {
            var columnIndex = GetFieldColumnIndex(fieldName);
            activeFieldsOrdinalPositions.Add(columnIndex);
        }

        /// <summary>
        /// Creates an empty active set and a fresh array of 100 nulls. Calling it again discards
        /// every value and active mark.
        /// </summary>
        public void Initialize()
        {
            activeFieldsOrdinalPositions = new HashSet<Int32>();
            Fields = new String[100];
        }

        /// <summary>
        /// Resets through Initialize first, so no active positions survive a reload, and then fills
        /// every slot from the reader's current row.
        /// </summary>
        public void Initialize(DbDataReader dataRow)
        {
            Initialize();
            for (Int32 i = 0; i < 100; i++)
            {
                // Reads columns field1 to field100, so slot 0 comes from field1. Each value is
                // read through the Field<String> extension.
                Fields[i] = dataRow.Field<String>(String.Concat("field", i + 1));
            }
        }

        /// <summary>
        /// Upper-cases only the first character, so field7 becomes Field7 and matches the property
        /// name. An empty name throws IndexOutOfRangeException at fieldName[0].
        /// </summary>
        public static String GetFieldPropertyName(String fieldName)
        {
            return String.Concat(fieldName[0].ToString().ToUpper(), new String(fieldName.Skip(1).ToArray()));
        }

    }
