namespace Brivitro.Model.Data.Redshift
{
    public class RedshiftCopyObject
    {
        public string Table { get; set; }
        public string Schema { get; set; }
        public string Script { get; set; }
        public string Location { get; set; }
        public string ExternalId { get; set; }
    }
}
