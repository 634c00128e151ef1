namespace Brivitro.Model.Data.Glossary
{
    public class GlossaryObject
    {
        public int? DocumentationId { get; set; }
    }
}
