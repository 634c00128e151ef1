namespace Brivitro.Model.Data.Glossary
{
    public class TermRelationshipObjectSimple
    {
    }
}
