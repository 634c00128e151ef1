/*
 * Flattens a field definition from either a shared dataset or a report into one shape, so later
 * code treats both alike. Both constructors copy the same four values, and a null argument leaves
 * every property null.
 */
using Brivitro.MicrosoftModel.SSRSModel.Models.SharedDataSets;
using System;

namespace Brivitro.MicrosoftModel.SSRSModel.Models.DataSets
{
    public class DataSetField
    {
        public string DataField { get; set; }

        public string Name { get; set; }

        public string TypeName { get; set; }

        public string Value { get; set; }

        public DataSetField(Field dataSetField)
        {
            if (dataSetField != null)
            {
                Name = dataSetField.Name;
                DataField = dataSetField.DataField;
                // Replace removes every "System." occurrence, so "System.Decimal" becomes
                // "Decimal"; a missing type name becomes an empty string rather than null.
                TypeName = dataSetField.TypeName != null
                        ? dataSetField.TypeName.Replace("System.", string.Empty)
                        : string.Empty;
                Value = dataSetField.Value;
            }
        }

        public DataSetField(Reports.Field dataSetField)
        {
            if (dataSetField != null)
            {
                Name = dataSetField.Name;
                DataField = dataSetField.DataField;
                TypeName = dataSetField.TypeName != null
                        ? dataSetField.TypeName.Replace("System.", string.Empty)
                        : string.Empty;
                Value = dataSetField.Value;
            }
        }
    }
}
