/*
 * Dataset runtime for files, flagged IsFile, whose object name is the schema path minus trailing
 * slashes: "raw/in/" becomes "raw/in".
 */
using System;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse.Models.Runtime
{
    public class FileDatasetRuntime : DatasetRuntime
    {
        public override sealed string ObjectName => Schema?.TrimEnd('/');

        public FileDatasetRuntime(DatasetTypeEnum datasetType, LinkedServiceRuntime linkedService, DatasetWithReference dataset, string schema, string name) : base(datasetType, linkedService, dataset, schema, name, true)
        {
        }
    }
}
