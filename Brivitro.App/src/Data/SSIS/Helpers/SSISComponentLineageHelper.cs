/*
 * Turns parsed SSIS data-flow components into lineage rows: it decides whether a component matches
 * a catalogued object row, builds a process row for it, then builds flow rows and column-level
 * rows that point back to that process. Flow and column rows take their LineageSource, and flow
 * rows their ObjectExternalId, from the process row, so the process row has to exist before them;
 * each builder returns null when that process is missing. The source and destination tests and the
 * connection, table and column lookups help a caller pick which objects and columns each flow
 * links.
 */
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.Classes.Synchronize;
using Brivitro.Import.Models;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.Model.Enums;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.Data.SSIS.Helpers;

public static class SSISComponentLineageHelper
{
    public static bool ShouldProcessComponent(SSISConnector.DtsxParser.XmlModels.Tasks.PipelineComponent component, ObjectRow rowComponent, List<int> usedRowIds)
    {
        // A null component makes IsLineageCreated != false true, so both a missing component and
        // one whose lineage already exists return false here, before any member is dereferenced.
        if (component?.IsLineageCreated != false
            || rowComponent?.Name == null
            || component?.Name == null
            || component?.ComponentConnections == null
            || usedRowIds == null)
        {
            return false;
        }

        // All five conditions must hold: same name via GetName, at least one connection, an
        // ObjectId not yet in usedRowIds, and a full path equal to the row's ExternalId. This
        // method only reads usedRowIds; adding the matched id is left to the caller.
        return !component.IsLineageCreated
               && rowComponent.Name == component.GetName()
               && component.ComponentConnections.Count > 0
               && !usedRowIds.Contains(rowComponent.ObjectId)
               && component.GetFullPath().Equals(rowComponent.ExternalId);
    }

    public static DataProcessRow CreateDataComponentProcessRow(SSISConnector.DtsxParser.XmlModels.Tasks.PipelineComponent component, ObjectRow rowComponent)
    {
        if (rowComponent == null)
        {
            return null;
        }

        string script = string.Empty;
        // The script is the value of the first property named exactly "SqlCommand"; with no such
        // property, or a null value, it stays empty.
        SSISConnector.DtsxParser.XmlModels.Tasks.PipelineProperty property = component.Properties.FirstOrDefault((p) => string.Equals(p?.Name, "SqlCommand"));
        if (property?.Value != null)
        {
            script = property.Value;
        }

        // Name and ParentName both hold the component name, and DescriptionSearch is a lower-cased
        // copy of the description for searching. DatabaseId is read with .Value, so
        // rowComponent.DatabaseId must have a value or this throws.
        return new DataProcessRow()
        {
            Name = component.GetName(),
            ParentName = component.GetName(),
            ParentSchema = string.Empty,
            ParentId = rowComponent.ObjectId,
            ParentExternalId = rowComponent.ExternalId,
            ParentObjectType = rowComponent.ObjectTypeValue,
            Source = UserTypeEnum.UserType.Agent,
            LineageSource = LineageSourceEnum.LineageSource.SSIS,
            Script = script,
            DescriptionPlain = component.Description,
            DescriptionSearch = component.Description?.ToLower(),
            Description = component.Description,
            DatabaseId = rowComponent.DatabaseId.Value,
        };
    }

    public static DataFlowRow CreateDataFlowRow(TableObject dbObject, FlowDirectionEnum.Direction direction, DataProcessRow dataProcess)
    {
        // A direction with no string form from TypeToString is rejected, as is a nameless object
        // or a missing process.
        if (dbObject?.Name == null
            || FlowDirectionEnum.TypeToString(direction) == null
            || dataProcess == null)
        {
            return null;
        }

        // ObjectType is parsed from the table's type string and read with .Value, so the string
        // must map to a known type. ObjectExternalId comes from the process's parent component,
        // not from the table, tying the flow to the component that owns it.
        return new DataFlowRow()
        {
            RowState = ManagingRowsEnum.ManagingRows.Ignored,
            Direction = FlowDirectionEnum.TypeToString(direction),
            ObjectType = SharedObjectTypeEnum.StringToType(dbObject.ObjectType).Value,
            Name = dbObject.Name,
            Schema = dbObject.Schema,
            Source = UserTypeEnum.UserType.Agent,
            LineageSource = dataProcess.LineageSource,
            Process = dataProcess,
            ObjectId = dbObject.Id,
            DatabaseId = dbObject.DatabaseId,
            ObjectExternalId = dataProcess.ParentExternalId,
        };
    }


    public static DataFlowRow CreateDataFlowRowSource(ObjectRow dbObject, FlowDirectionEnum.Direction direction, DataProcessRow dataProcess)
    {
        if (dbObject?.Name == null
            || FlowDirectionEnum.TypeToString(direction) == null
            || dataProcess == null)
        {
            return null;
        }

        // Unlike the table-based builder, the object type is fixed to Query, the schema is empty
        // and DatabaseId comes from the process row rather than the object.
        return new DataFlowRow()
        {
            RowState = ManagingRowsEnum.ManagingRows.Ignored,
            Direction = FlowDirectionEnum.TypeToString(direction),
            ObjectType = SharedObjectTypeEnum.ObjectType.Query,
            Name = dbObject.Name,
            Schema = string.Empty,
            Source = UserTypeEnum.UserType.Agent,
            LineageSource = dataProcess.LineageSource,
            Process = dataProcess,
            ObjectId = dbObject.ObjectId,
            DatabaseId = dataProcess.DatabaseId,
            ObjectExternalId = dataProcess.ParentExternalId,
        };
    }

    public static DataFlowRow CreateDataFlowRowDestination(ObjectRow dbObject, FlowDirectionEnum.Direction direction, DataProcessRow dataProcess)
    {
        if (dbObject?.Name == null
            || FlowDirectionEnum.TypeToString(direction) == null
            || dataProcess == null)
        {
            return null;
        }

        // Same shape as the source builder, except the object type is fixed to ODBCDataSource.
        return new DataFlowRow()
        {
            RowState = ManagingRowsEnum.ManagingRows.Ignored,
            Direction = FlowDirectionEnum.TypeToString(direction),
            ObjectType = SharedObjectTypeEnum.ObjectType.ODBCDataSource,
            Name = dbObject.Name,
            Schema = string.Empty,
            Source = UserTypeEnum.UserType.Agent,
            LineageSource = dataProcess.LineageSource,
            Process = dataProcess,
            ObjectId = dbObject.ObjectId,
            DatabaseId = dataProcess.DatabaseId,
            ObjectExternalId = dataProcess.ParentExternalId,
        };
    }

    public static bool IsComponentSource(SSISConnector.DtsxParser.XmlModels.Tasks.PipelineComponent component)
    {
        if (component == null)
        {
            return false;
        }

        // A source has no inputs, at least one output and a connection; for example 0 inputs, 1
        // output and 1 connection gives true, while 1 input gives false.
        return component.ComponentInput.Count == 0
               && component.ComponentOutput.Count > 0
               && component.ComponentConnections.Count > 0;
    }

    public static bool IsComponentDestination(SSISConnector.DtsxParser.XmlModels.Tasks.PipelineComponent component)
    {
        if (component == null)
        {
            return false;
        }

        // Only the SQL Server destination class must have no outputs; the ordinal string match
        // means any other class id falls to the general rule below.
        if (component.ComponentClassId == "Microsoft.SQLServerDestination")
        {
            return component.ComponentInput.Count > 0
                   && component.ComponentOutput.Count == 0
                   && component.ComponentConnections.Count > 0;
        }

        // For any other class, both inputs and outputs must be present, so 1 input, 1 output and 1
        // connection counts as a destination, while 1 input with 0 outputs does not.
        return component.ComponentInput.Count > 0
               && component.ComponentOutput.Count > 0
               && component.ComponentConnections.Count > 0;
    }

    public static List<ColumnRow> GetMatchingColumnRows(string componentName, string componentInputColumnName, IEnumerable<ColumnRowSummary> columnsSSIS)
    {
        List<ColumnRow> result = new List<ColumnRow>();
        // Blank names or a null column set give an empty list rather than null, so callers can
        // iterate the result directly.
        if (string.IsNullOrEmpty(componentName)
            || string.IsNullOrEmpty(componentInputColumnName)
            || columnsSSIS == null)
        {
            return result;
        }

        // Matching is exact and case-sensitive: the display name must equal the input column name
        // and the table name must equal the component name.
        IEnumerable<ColumnRowSummary> matchingColumns = columnsSSIS
            .Where((columnRow) => componentInputColumnName.Equals(columnRow.DisplayName)
                                  && componentName.Equals(columnRow.TableName));

        result.AddRange(matchingColumns);

        return result;
    }

    public static SSISConnector.DtsxParser.XmlModels.ConnectionManager GetFlatFileTaskConnection(SSISConnector.DtsxParser.Package package, SSISConnector.DtsxParser.XmlModels.Tasks.PipelineComponent component,
        List<SSISConnector.DtsxParser.XmlModels.ConnectionManager> projectConnectionManagers)
    {
        if (package?.ExternalConnectionManagers == null
            || component?.ComponentConnections == null)
        {
            return null;
        }

        // Connections are tried in order, and the first manager found with an ObjectName wins.
        foreach (SSISConnector.DtsxParser.XmlModels.Tasks.PipelineComponentConnection componentConnection in component.ComponentConnections)
        {
            SSISConnector.DtsxParser.XmlModels.ConnectionManager connectionManager =
                package.ExternalConnectionManagers.FirstOrDefault((cm) => string.Equals(cm?.RefId, componentConnection?.ConnectionManagerRefID));

            // A manager found in the package but lacking an ObjectName does not trigger the
            // project lookup; the loop simply moves on to the next connection.
            if (connectionManager?.ObjectName != null)
            {
                return connectionManager;
            }

            if (connectionManager == null)
            {
                // The project-level managers are searched only when the package holds no manager
                // with this RefId; a null project list skips this step.
                connectionManager = projectConnectionManagers != null
                    ? projectConnectionManagers.FirstOrDefault((cm) => string.Equals(cm?.RefId, componentConnection?.ConnectionManagerRefID))
                    : null;

                if (connectionManager?.ObjectName != null)
                {
                    return connectionManager;
                }
            }
        }

        // Reached when no connection resolves to a named manager, including when the component has
        // no connections.
        return null;
    }

    public static TableObject GetDbObjectByLocation(List<TableObject> tablesDbObjects, string location)
    {
        if (tablesDbObjects == null || string.IsNullOrEmpty(location))
        {
            return null;
        }

        // Returns the first table whose Location equals the given one exactly, or null when none
        // does.
        return tablesDbObjects.FirstOrDefault((t) => string.Equals(t.Location, location));
    }

    public static DataLineageColumnsFlowRow CreateInputDataLineageColumnsFlowRow(DataProcessRow dataProcess,
        DataFlowRow inFlow, DataFlowRow outFlow, string inflowColumnName, ColumnObject dbColumn, int inflowColumnId)
    {
        if (dataProcess == null
            || inFlow == null
            || outFlow == null
            || dbColumn?.Name == null)
        {
            return null;
        }

        // The database column becomes the outflow side, taking its name and ColumnId, while the
        // caller's column name (empty when null) and id fill the inflow side. Both sides are typed
        // as Column.
        return new DataLineageColumnsFlowRow(null)
        {
            RowState = ManagingRowsEnum.ManagingRows.Ignored,
            InflowColumnName = inflowColumnName ?? string.Empty,
            OutflowColumnName = dbColumn.Name,

            ProcessRow = dataProcess,

            InflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column),
            OutflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column),
            Source = UserTypeEnum.UserType.Agent,
            LineageSource = dataProcess.LineageSource,

            InflowRow = inFlow,
            OutflowRow = outFlow,

            InflowColumnId = inflowColumnId,
            OutflowColumnId = dbColumn.ColumnId,
        };
    }

    public static DataLineageColumnsFlowRow CreateOutputDataLineageColumnsFlowRow(DataProcessRow dataProcess,
        DataFlowRow inFlow, DataFlowRow outFlow, string outflowColumnName, ColumnObject dbObject, int outflowColumnId)
    {
        if (dataProcess == null
            || inFlow == null
            || outFlow == null
            || dbObject?.Name == null)
        {
            return null;
        }

        // Mirror of the input builder: the database column becomes the inflow side and the
        // caller's column name and id become the outflow side.
        return new DataLineageColumnsFlowRow(null)
        {
            RowState = ManagingRowsEnum.ManagingRows.Ignored,
            InflowColumnName = dbObject.Name,
            OutflowColumnName = outflowColumnName ?? string.Empty,

            ProcessRow = dataProcess,

            InflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column),
            OutflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column),
            Source = UserTypeEnum.UserType.Agent,
            LineageSource = dataProcess.LineageSource,

            InflowRow = inFlow,
            OutflowRow = outFlow,

            InflowColumnId = dbObject.ColumnId,
            OutflowColumnId = outflowColumnId,
        };
    }
}
