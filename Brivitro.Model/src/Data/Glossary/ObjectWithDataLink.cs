using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Glossary
{
    public class ObjectWithDataLink : IInitializable
    {
        public int? MappingId { get; set; }
        public int? TermId { get; set; }
        public int ObjectId { get; set; }
        public string ObjectType { get; set; }
        public int? ElementId { get; set; }
        public string ElementType { get; set; }
        /// <summary>The object's schema, name with title and element name, as the term links list them (DataLinkObject); read when the query returns them.</summary>
        public string ObjectSchema { get; set; }
        public string ObjectNameWithTitle { get; set; }
        public string ElementName { get; set; }
        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
