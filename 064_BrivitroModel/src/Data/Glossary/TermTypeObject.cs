using System;
namespace Brivitro.Model.Data.Glossary
{
    public class TermTypeObject
    {
        public int TermTypeId { get; set; }
        public string Code { get; set; }
        public string Title { get; set; }
        public string ListName { get; set; }
        public int IconId { get; set; }
        public int Sort { get; set; }
        public int? SourceId { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
    }
}
