/*
 * Extends CustomField with ClassificatorCf and lets the whole object be filled from a DbDataReader
 * via DbDataReaderInitializer.
 */
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.CustomFields
{
    public class CustomFieldObject : CustomField, IInitializable
    {
        public int ClassificatorCf { get; set; }
        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
