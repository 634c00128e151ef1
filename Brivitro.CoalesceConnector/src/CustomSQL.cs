/*
 * Holds one custom script as text, referenced from SourceMapping.CustomSQL.
 */
namespace Brivitro.CoalesceConnector
{
    public class CustomSQL
    {
        public string CustomScript { get; set; }   
    }
}
