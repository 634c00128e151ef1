/*
 * Plain settings carried by a node: an insert strategy string, two boolean flags, and PreSQL and
 * PostSQL text.
 */
namespace Brivitro.CoalesceConnector
{
    public class Config
    {
        public string InsertStrategy { get; set; }
        public bool TruncateBefore { get; set; }
        public bool TestsEnabled { get; set; }
        public string PreSQL { get; set; }
        public string PostSQL { get; set; }
    }
}
