namespace Brivitro.Model.Data.Glossary
{
    public class ObjectWithDataLinkExtended : ObjectWithDataLink
    {
    }
}
