/*
 * Turns the entities of the given Power BI dataflows into column rows, one per named attribute.
 * GetDataflowsColumns skips dataflows with a blank name, an empty ObjectId or a name rejected by
 * the Dataset filter. It loads each remaining dataflow definition through
 * synchronizePowerBi.GetDataflowCache and passes every entity that survives the same filter to
 * GetColumnsFromPage. The filters check the dataflow name alone, then the dataflow name and entity
 * name joined by a dot. Columns from all dataflows are gathered into one new list per call.
 */
using Brivitro.App.Data.PowerBiReportsAndDatasets.Helpers;
using Brivitro.Import.Interfaces;
using Brivitro.MicrosoftModel.PowerBiModel;
using Brivitro.MicrosoftModel.PowerBiModel.Models;
using Brivitro.Shared.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using Brivitro.Import.Tools.SqlCommands;

namespace Brivitro.App.Data.PowerBiReportsAndDatasets.Processors.Columns
{
    public class PowerBiDataflowsColumnsProcessor
    {
        readonly App.Data.PowerBi.SynchronizePowerBi synchronizePowerBi;
        readonly ISynchronizeParameters synchronizeParameters;
        readonly List<Microsoft.PowerBI.Api.Models.Dataflow> dataflows;
        /// <summary>
        /// One HttpClient is created per processor and handed to every GetDataflowCache call made
        /// by this instance.
        /// </summary>
        readonly HttpClient clientHttp = new HttpClient();

        public PowerBiDataflowsColumnsProcessor(App.Data.PowerBi.SynchronizePowerBi synchronizePowerBi, ISynchronizeParameters synchronizeParameters, List<Microsoft.PowerBI.Api.Models.Dataflow> dataflows)
        {
            this.synchronizePowerBi = synchronizePowerBi;
            this.synchronizeParameters = synchronizeParameters;
            this.dataflows = dataflows;
        }

        public List<PowerBiDatasetColumn> GetDataflowsColumns()
        {
            var powerBiDataflowsColumns = new List<PowerBiDatasetColumn>();

            foreach (var dataflow in dataflows)
            {
                if (string.IsNullOrWhiteSpace(dataflow.Name)
                    || synchronizeParameters.IsObjectFilteredOut(dataflow.Name, FilterObjectTypeEnum.FilterObjectType.Dataset)
                    || dataflow.ObjectId == Guid.Empty)
                {
                    continue;
                }
                var dataflowId = dataflow.ObjectId.ToString();
                var dataflowObject = synchronizePowerBi.GetDataflowCache(dataflowId: dataflowId, synchronizeParameters, synchronizePowerBi.WorkspaceId, clientHttp: clientHttp);
                // A dataflow whose definition or entity list is missing adds nothing, and the loop
                // moves on to the next dataflow.
                if (dataflowObject?.Entities == null)
                {
                    continue;
                }
                foreach (var page in dataflowObject.Entities)
                {
                    // Entities are filtered under their qualified name with the Dataset filter
                    // type. For example, dataflow Sales with entity Orders is checked as
                    // Sales.Orders.
                    if (string.IsNullOrWhiteSpace(page.Name)
                        || synchronizeParameters.IsObjectFilteredOut(dataflow.Name + "." + page.Name, FilterObjectTypeEnum.FilterObjectType.Dataset))
                    {
                        continue;
                    }
                    var dataflowsPagesColumns = GetColumnsFromPage(page: page, dataflowObject: dataflowObject, dataflowId: dataflowId);
                    powerBiDataflowsColumns.AddRange(dataflowsPagesColumns);
                }
            }
            return powerBiDataflowsColumns;
        }

        /// <summary>
        /// Builds the columns of one entity from its attributes. It returns an empty list when the
        /// entity is null, the dataflow id is empty, or the entity has no attributes.
        /// </summary>
        List<PowerBiDatasetColumn> GetColumnsFromPage(MicrosoftModel.PowerBiModel.PBIDataflowFromApi.Entity page, MicrosoftModel.PowerBiModel.PBIDataflowFromApi.Root dataflowObject, string dataflowId)
        {
            var columns = new List<PowerBiDatasetColumn>();
            if (page == null || string.IsNullOrEmpty(dataflowId))
            {
                return columns;
            }
            if (page.Attributes != null)
            {
                // Positions start at 1 for each entity and grow only for attributes that give a
                // named column, so the kept columns are numbered 1, 2, 3 without gaps.
                int counter = 1;
                foreach (var column in page.Attributes)
                {
                    var powerBiDatasetColumn = new PowerBiDatasetColumn(column, page, dataflowObject, dataflowId, counter);
                    if (!string.IsNullOrEmpty(powerBiDatasetColumn.Name))
                    {
                        columns.Add(powerBiDatasetColumn);
                        counter++;
                    }
                }
            }
            return columns;
        }
    }
}
