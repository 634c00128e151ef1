using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Common.Objects
{
    /// <summary>
    /// One description found for a name in another object: the name (of a column, a lookup value ...)
    /// and the text its chosen field holds there.
    /// </summary>
    public class SuggestedDescriptionObject : IInitializable
    {
        /// <summary>The name the description belongs to; rows with the same name get it suggested.</summary>
        public string Name { get; set; }
        /// <summary>The text of the field the query was run for.</summary>
        public string Description { get; set; }

        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
