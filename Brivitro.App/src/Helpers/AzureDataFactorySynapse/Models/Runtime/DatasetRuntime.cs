/*
 * Base for a dataset as seen in a run: its type, dataset definition, linked service, schema, name
 * and optional source query. ExternalId hashes the type, dataset name, schema, name and the
 * query's type and text, leaving out a null or Unknown query. It is recomputed on each read, so
 * setting SourceQuery changes it.
 */
using Brivitro.App.Helpers.Hash;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse.Models.Runtime
{
    public abstract class DatasetRuntime
    {
        public DatasetTypeEnum DatasetType { get; protected set; }
        public Dataset Dataset { get; protected set; }
        public LinkedServiceRuntime LinkedService { get; protected set; }
        public string ExternalId => HashHelper.ComputeSHA256Hash(DatasetType.ToString() + DatasetName + Schema + Name + SourceQueryForHash);
        public string DatasetName { get => this.Dataset.Name; }
        public string Schema { get; protected set; }
        public string Name { get; protected set; }
        /// <summary>
        /// Joins the dataset and object names with "::": "ds" and "dbo.t" give "ds::dbo.t", and an
        /// empty dataset name yields ObjectName alone.
        /// </summary>
        public string FullRuntimeName => !string.IsNullOrEmpty(DatasetName) ? (!string.IsNullOrEmpty(ObjectName) ? (DatasetName + "::" + ObjectName) : (DatasetName)) : (ObjectName);
        public abstract string ObjectName { get; }
        public bool IsFile { get; private set; }
        public SourceQuery SourceQuery { get; set; }

        private string SourceQueryForHash => SourceQuery == null
            || SourceQuery.SourceQueryType == Enums.SourceQueryType.Unknown
            ? string.Empty : SourceQuery.SourceQueryType.ToString() + SourceQuery.Value;

        protected DatasetRuntime() { }

        public DatasetRuntime(DatasetTypeEnum datasetType, LinkedServiceRuntime linkedService, DatasetWithReference dataset, string schema, string name, bool isFile = false)
        {
            this.Dataset = dataset.Dataset;
            DatasetType = datasetType;
            LinkedService = linkedService;
            Schema = schema;
            Name = name;
            IsFile = isFile;
            SourceQuery = dataset.SourceQuery;
        }
    }
}
