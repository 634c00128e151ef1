/*
 * Builds column-level lineage for one SSIS data process. It loads the columns of every inflow and
 * outflow table through a unit of work and indexes them by external id. It then walks the
 * package's input-to-output column matches and adds a lineage column to the process wherever both
 * ends resolve. Before each lookup, AdjustOutputColumnName copies names onto the matched column
 * objects so the lookup keys can be built. The process row given to the constructor is changed in
 * place and also returned.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Autofac.Features.OwnedInstances;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Data.SSIS.Helpers;
using static Brivitro.App.StaticData;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.SSISConnector.DtsxParser.XmlModels.Tasks;

namespace Brivitro.App.Data.SSIS.Processors
{
    public class PackageColumnsLineageProcessor
    {
        /// <summary>
        /// Process whose InflowRows and OutflowRows are read and whose Columns list receives the
        /// lineage rows.
        /// </summary>
        readonly DataProcessRow dataProcess;
        /// <summary>
        /// Source of the InputToOutput pairs; its column objects are mutated during processing.
        /// </summary>
        readonly MatchingColumns matchingColumns;

        public PackageColumnsLineageProcessor(DataProcessRow dataProcess, MatchingColumns matchingColumns)
        {
            this.dataProcess = dataProcess;
            this.matchingColumns = matchingColumns;
        }

        /// <summary>
        /// Unit of work is opened for the column queries only; the returned object is the same
        /// dataProcess instance, with rows appended to Columns.
        /// </summary>
        public DataProcessRow GetProcessColumnLineage()
        {
            using (Owned<IConcurrentUnitOfWork> unitOfWork = App.StaticData.ConcurrentUnitOfWorkFactory.Create())
            {
                // With no inflow or no outflow there is nothing to pair, so the process comes back
                // unchanged.
                if (dataProcess.InflowRows.IsNullOrEmpty() || dataProcess.OutflowRows.IsNullOrEmpty())
                {
                    return dataProcess;
                }

                // Keyed by column ExternalId; if two inflow tables share an id, the later table
                // overwrites the earlier entry.
                Dictionary<string, (ColumnObject ColumnObject, DataFlowRow DataFlowRow)> inflowColumnsDict = new Dictionary<string, (ColumnObject, DataFlowRow)>();
                foreach (DataFlowRow inflow in dataProcess.InflowRows)
                {
                    List<ColumnObject> columnObjects = unitOfWork.Value.Column.GetDataByTable(inflow.ObjectId, true);
                    if (!columnObjects.IsNullOrEmpty())
                    {
                        foreach (ColumnObject columnObject in columnObjects)
                        {
                            // Columns without an ExternalId can never be found by the composite
                            // keys built later, so they are not indexed.
                            if (!string.IsNullOrEmpty(columnObject.ExternalId))
                            {
                                inflowColumnsDict[columnObject.ExternalId] = (columnObject, inflow);
                            }
                        }
                    }
                }

                Dictionary<string, (ColumnObject ColumnObject, DataFlowRow DataFlowRow)> outflowColumnsDict = new Dictionary<string, (ColumnObject, DataFlowRow)>();
                foreach (DataFlowRow outflow in dataProcess.OutflowRows)
                {
                    // Dashboard targets are skipped on the outflow side only; inflows are indexed
                    // whatever their type.
                    if (outflow.ObjectType == Shared.Enums.SharedObjectTypeEnum.ObjectType.Dashboard)
                        continue;
                    List<ColumnObject> columnObjects = unitOfWork.Value.Column.GetDataByTable(outflow.ObjectId, true);
                    if (!columnObjects.IsNullOrEmpty())
                    {
                        foreach (ColumnObject columnObject in columnObjects)
                        {
                            if (!string.IsNullOrEmpty(columnObject.ExternalId))
                            {
                                outflowColumnsDict[columnObject.ExternalId] = (columnObject, outflow);
                            }
                        }
                    }
                }

                ProcessMatchingColumns(inflowColumnsDict, outflowColumnsDict, dataProcess);

                return dataProcess;
            }
        }

        /// <summary>
        /// Cross-lookup: the output column's key is searched among inflow columns and the input
        /// column's key among outflow columns; both must hit before the helper is asked for a
        /// lineage row.
        /// </summary>
        private void ProcessMatchingColumns(Dictionary<string, (ColumnObject ColumnObject, DataFlowRow DataFlowRow)> inflowColumnsDict, Dictionary<string, (ColumnObject ColumnObject, DataFlowRow DataFlowRow)> outflowColumnsDict, DataProcessRow dataProcess)
        {
            if (inflowColumnsDict == null || outflowColumnsDict == null || dataProcess == null)
            {
                return;
            }

            foreach (KeyValuePair<InputColumn, List<OutputColumn>> matching in matchingColumns.InputToOutput)
            {
                InputColumn inputColumn = matching.Key;
                // Pairs with a null input or no CachedName are skipped entirely, including all
                // their outputs.
                if (inputColumn?.CachedName == null)
                {
                    continue;
                }

                foreach (OutputColumn outputColumn in matching.Value)
                {
                    // Must run before the lookups, because it sets ExternalInputName and
                    // ExternalOutputName, which form the keys.
                    AdjustOutputColumnName(inputColumn, outputColumn);

                    // Key is ParentExternalId + "." + name; for example, parent "P1" with
                    // ExternalOutputName "Amount" gives "P1.Amount".
                    if (!string.IsNullOrEmpty(outputColumn.ParentExternalId) && inflowColumnsDict.TryGetValue(outputColumn.ParentExternalId + "." + outputColumn.ExternalOutputName, out var inflowColumn))
                    {
                        var foundInflowColumn = inflowColumn.ColumnObject;
                        var foundInflowRow = inflowColumn.DataFlowRow;

                        if (!string.IsNullOrEmpty(inputColumn.ParentExternalId) && outflowColumnsDict.TryGetValue(inputColumn.ParentExternalId + "." + inputColumn.ExternalInputName, out var outflowColumn))
                        {
                            var foundOutflowColumn = outflowColumn.ColumnObject;
                            var foundOutflowRow = outflowColumn.DataFlowRow;

                            var column = SSISPackageColumnsLineageHelper.GetDataLineageColumnFlowRow(dataProcess, foundInflowRow, foundOutflowRow, foundOutflowColumn, foundInflowColumn);
                            // A null result from the helper adds nothing.
                            if (column != null)
                            {
                                dataProcess.Columns.Add(column);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets DestName and ExternalInputName on the output from the input's metadata id, falling
        /// back to CachedName when the regex fails. It then sets ExternalOutputName on both columns
        /// from the output's metadata id.
        /// </summary>
        private void AdjustOutputColumnName(InputColumn inputColumn, OutputColumn outputColumn)
        {
            if (inputColumn == null || outputColumn == null)
            {
                return;
            }

            if (!string.IsNullOrEmpty(inputColumn.ExternalMetadataColumnId))
            {
                Match inputColumnMatch = SSISPackageColumnsLineageHelper.ExternalColumnsRegex.Match(inputColumn.ExternalMetadataColumnId);
                if (inputColumnMatch.Success)
                {
                    // Uses the first regex capture group as the destination name.
                    outputColumn.DestName = inputColumnMatch.Groups[1].Value;
                    outputColumn.ExternalInputName = inputColumn.ExternalInputName;
                }
                else
                {
                    outputColumn.DestName = inputColumn.CachedName;
                    outputColumn.ExternalInputName = inputColumn.ExternalInputName;
                }
            }

            // When the id is empty or the regex fails, ExternalOutputName keeps its previous
            // value.
            if (!string.IsNullOrEmpty(outputColumn.ExternalMetadataColumnId))
            {
                Match outputColumnMatch = SSISPackageColumnsLineageHelper.ExternalColumnsRegex.Match(outputColumn.ExternalMetadataColumnId);
                if (outputColumnMatch.Success)
                {
                    string outputColumnName = outputColumnMatch.Groups[1].Value;
                    outputColumn.ExternalOutputName = outputColumnName;
                    // Also written back to the shared input column, so with several outputs per
                    // input the last one processed decides its value.
                    inputColumn.ExternalOutputName = outputColumnName;
                }
            }
        }
    }
}
