using Brivitro.Model.Data.Glossary.Interfaces;
namespace Brivitro.Model.Data.Glossary
{
    public class DataLinkObjectBase : IGlossaryMappingInsertable
    {
        public int? TermId { get; set; }
        public int ObjectId { get; set; }
        public string ObjectType { get; set; }
        public int? ElementId { get; set; }
        public string ElementType { get; set; }
    }
}
