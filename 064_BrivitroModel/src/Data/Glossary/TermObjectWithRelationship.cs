namespace Brivitro.Model.Data.Glossary
{
    public class TermObjectWithRelationship
    {
    }
}
