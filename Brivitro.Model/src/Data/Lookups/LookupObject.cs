/*
 * Adds Description to LookupObjectWithoutDescription. Initialize fills this class's own public
 * settable properties and the inherited ones in the same pass, so the base's columns are read
 * together with description.
 */
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Lookups
{
    public class LookupObject : LookupObjectWithoutDescription, IInitializable, StewardHub.Interfaces.IObjectWithNodesForHyperlinkEdit, Brivitro.Model.Data.Common.Interfaces.ITitle, Brivitro.Model.Data.Common.Interfaces.IDescription
    {
        public string Description { get; set; }
        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
