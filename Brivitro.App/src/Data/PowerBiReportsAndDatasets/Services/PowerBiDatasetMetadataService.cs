/*
 * Gathers the tables, partitions and table storages of one dataset from SynchronizePowerBi into a
 * PowerBiDatasetMetadata. A null list from any lookup is replaced with an empty one. If any lookup
 * throws, the exception is logged and null is returned.
 */
using Brivitro.App.Data.PowerBi;
using Brivitro.App.Data.PowerBiReportsAndDatasets.Models;
using Brivitro.Log.Error;
using Brivitro.MicrosoftModel.PowerBiModel.Extensions.ModelFromAPI;
using System;
using System.Collections.Generic;

namespace Brivitro.App.Data.PowerBiReportsAndDatasets.Services
{
    public class PowerBiDatasetMetadataService
    {
        private readonly SynchronizePowerBi synchronizePowerBi;

        public PowerBiDatasetMetadataService(SynchronizePowerBi synchronizePowerBi)
        {
            this.synchronizePowerBi = synchronizePowerBi;
        }

        /// <summary>
        /// Callers must handle null. GetDatasets treats a null result like a dataset with no tables
        /// and falls back to the SSAS lookup.
        /// </summary>
        public PowerBiDatasetMetadata GetDatasetMetadata(string externalId, string datasetName)
        {
            try
            {
                return new PowerBiDatasetMetadata(
synchronizePowerBi.GetTablesCache(externalId, datasetName) ?? new List<Tables>(),
                    synchronizePowerBi.GetPartitionsCache(externalId, datasetName) ?? new List<Partitions>(),
                    synchronizePowerBi.GetTableStoragesCache(externalId, datasetName) ?? new List<TableStorages>()
                );
            }
            catch (Exception ex)
            {
               ErrorLog.WriteExecutionLog($"{Environment.NewLine}Exception for dataset: {datasetName}, id:{externalId}. Exception: {ex.ToString()}");
                return null;
            }
        }
    }
}
