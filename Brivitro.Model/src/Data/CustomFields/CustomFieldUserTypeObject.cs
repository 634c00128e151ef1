using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.CustomFields
{
    public class CustomFieldUserTypeObject : IInitializable
    {
        public string Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// The name the user is shown by (the same as Name).
        /// </summary>
        public string DisplayName => Name;
        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }

        /// <summary>
        /// The user's name, as shown for a user custom field value.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
