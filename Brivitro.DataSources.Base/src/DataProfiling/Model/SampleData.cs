/*
 * Holds sample rows as parallel arrays: FieldNames[i] names the field whose values sit in
 * Values[i].
 */
namespace Brivitro.DataSources.Base.DataProfiling.Model
{
    public class SampleData
    {
        public SampleData()
        {
        }

        /// <summary>
        /// Wraps one field: ("Id", {1, 2}) gives FieldNames {"Id"} and Values {{1, 2}}.
        /// </summary>
        public SampleData(string fieldName, object[] values)
        {
            FieldNames = new string[]{fieldName};
            Values = new object[][] {values};
        }

        public string[] FieldNames { get; set; }
        public object[][] Values { get; set; }
    }
}
