using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Common.Objects
{
    /// <summary>
    /// A row of an object together with the area it is linked to, as lists of objects and their
    /// areas show it.
    /// </summary>
    public class ObjectWithAreasObject : IInitializable
    {
        public int Id { get; set; }

        /// <summary>
        /// The linked area; null when the object is in no area.
        /// </summary>
        public int? AreaId { get; set; }

        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
