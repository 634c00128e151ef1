/*
 * A custom field class row holding its id, code, name and sort value, filled from a DbDataReader
 * through DbDataReaderInitializer.Initialize.
 */
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.CustomFields
{
    public class CustomFieldClassObject : IInitializable
    {
        public int CustomFieldClassId { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public int Sort { get; set; }
        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
