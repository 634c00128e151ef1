using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Glossary
{
    public class DataLinkObject : IInitializable
    {
        public string ObjectDocumentationTitle { get; set; }
        public string ObjectSchema { get; set; }
        public string ObjectSchemaShowSchema { get; set; }
        public string ObjectNameWithTitle { get; set; }
        public string ElementName { get; set; }
        public int TermTypeSort { get; set; }
        public int? TermId { get; set; }
        public string TermTitle { get; set; }
        public string LinkedObjectType { get; set; }
        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
