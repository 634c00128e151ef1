using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Lookups
{
    public class LookupObjectWithoutDescription : Brivitro.Model.Data.Common.CustomFields.CustomFieldsData, IInitializable
    {
        public int Id { get; set; }
        public int DatabaseId { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string ObjectType { get; set; }
        public int? WorkflowStatusId { get; set; }
        /// <summary>Number of columns linked to the lookup, for the lookup summary.</summary>
        public int LinkedColumnsCount { get; set; }
        /// <summary>Number of distinct glossary terms mapped to the lookup, for the lookup summary.</summary>
        public int LinkedTermsCount { get; set; }
        /// <summary>Number of values the lookup holds, for the lookup summary.</summary>
        public int ValuesCount { get; set; }
        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
