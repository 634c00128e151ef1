using Brivitro.Model.Data.Glossary.Interfaces;
namespace Brivitro.Model.Data.Glossary
{
    public class DataLinkObjectBase : IGlossaryMappingInsertable
    {
        public DataLinkObjectBase()
        {
        }

        /// <summary>
        /// A link of the term to an object, or to one element of it (a column of a table, ...)
        /// when the destination is given.
        /// </summary>
        public DataLinkObjectBase(int termId, string objectType, int objectId, int? objectLinkDestinationId = null,
            string objectLinkDestinationDataLinkObjectType = null)
        {
            TermId = termId;
            ObjectType = objectType;
            ObjectId = objectId;
            ElementId = objectLinkDestinationId;
            ElementType = objectLinkDestinationDataLinkObjectType;
        }

        public int? TermId { get; set; }
        public int ObjectId { get; set; }
        public string ObjectType { get; set; }
        public int? ElementId { get; set; }
        public string ElementType { get; set; }
    }
}
