/*
 * Names a test, such as not_null or relationships, together with its arguments.
 */
namespace Brivitro.DBTConnector.ParserModels
{
    public class TestMetadataModel
    {
        public string Name { get; set; }
        public KwargsModel Kwargs { get; set; }
    }
}
