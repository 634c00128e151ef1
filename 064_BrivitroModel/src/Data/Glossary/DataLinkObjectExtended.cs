namespace Brivitro.Model.Data.Glossary
{
    public class DataLinkObjectExtended : DataLinkObject
    {
        public string LinkedObjectTypeForDisplay { get; set; }
    }
}
