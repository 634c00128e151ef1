/*
 * Holds a term-to-object mapping row filled by Initialize. The nullable MappingId, TermId and
 * ElementId stay null on a database NULL, while ObjectId becomes 0 and the text fields become
 * null.
 */
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Glossary
{
    public class TermObjectWithLink : IInitializable
    {
        public int? MappingId { get; set; }
        public int? TermId { get; set; }
        public string Title { get; set; }
        public int ObjectId { get; set; }
        public string ObjectType { get; set; }
        public int? ElementId { get; set; }
        public string ElementType { get; set; }
        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
