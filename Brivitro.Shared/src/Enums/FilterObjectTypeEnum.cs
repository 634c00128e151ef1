/*
 * Maps import filter kinds to the repository object types they select, in both directions, and
 * groups kinds by the table their objects are stored in. The forward lookup is the base of
 * everything else: the reverse lookup and the three table groupings all call it for every kind in
 * declaration order. A kind without an entry in the table falls back to the object type whose
 * member name matches exactly. Adding a kind whose name matches an object type therefore needs no
 * entry. Any other new kind needs an entry, or it selects nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Shared.Enums
{
    /// <summary>
    /// Kinds of objects an import filter rule applies to. Each kind covers one or more object types.
    /// </summary>
    public static class FilterObjectTypeEnum
    {
        public enum FilterObjectType
        {
            ACCESS_HISTORY,
            ADFDataset,
            ADFPipeline,
            ADFSinkDataset,
            ADFSourceDataset,
            All,
            CoalesceProcess,
            Connection,
            Cube,
            Dashboard,
            DataModel,
            Dataset,
            DataSourceView,
            DataStream,
            Dimension,
            ETLProgram,
            Function,
            HevoDatasets,
            HevoDestinations,
            HevoMappings,
            HevoSources,
            HevoTransformations,
            IntegrationRuntime,
            JOB,
            LinkedService,
            ManagedVirtualNetwork,
            MaterializedView,
            MultidimensionCube,
            MultidimensionDimension,
            Package,
            Pipeline,
            PowerBiDashboard,
            PowerBiDataflow,
            Primary,
            Query,
            Report,
            ReportDataset,
            ReportOnline,
            RuntimeSinks,
            RuntimeSources,
            Sequence,
            SnowflakeEnterpriseLineageAccessHistory,
            Source,
            SQLQuery,
            SSISDestination,
            SSISPackage,
            SSISSource,
            StoredProcedure,
            Stream,
            Structure,
            Table,
            TableauOwnedDataModel,
            Task,
            TemporaryTable,
            Undefined,
            View,
            Visualization
        }

        /// <summary>
        /// Object types of the kinds whose name is not an object type name.
        /// </summary>
        private static readonly Dictionary<FilterObjectType, SharedObjectTypeEnum.ObjectType[]> objectTypesByFilterType =
            new Dictionary<FilterObjectType, SharedObjectTypeEnum.ObjectType[]>
            {
                { FilterObjectType.MaterializedView, new[] { SharedObjectTypeEnum.ObjectType.View } },
                { FilterObjectType.TemporaryTable, new[] { SharedObjectTypeEnum.ObjectType.Table } },
                { FilterObjectType.StoredProcedure, new[] { SharedObjectTypeEnum.ObjectType.Procedure } },
                { FilterObjectType.SQLQuery, new[] { SharedObjectTypeEnum.ObjectType.SqlQuery } },
                { FilterObjectType.ReportDataset, new[] { SharedObjectTypeEnum.ObjectType.Dataset } },
                { FilterObjectType.ReportOnline, new[] { SharedObjectTypeEnum.ObjectType.ReportOnline } },
                { FilterObjectType.Task, new[] { SharedObjectTypeEnum.ObjectType.Job } },
                { FilterObjectType.JOB, new[] { SharedObjectTypeEnum.ObjectType.Job } },
                { FilterObjectType.Stream, new[] { SharedObjectTypeEnum.ObjectType.StreamOnTable } },
                { FilterObjectType.DataStream, new[] { SharedObjectTypeEnum.ObjectType.StreamOnTable } },
                { FilterObjectType.Package, new[] { SharedObjectTypeEnum.ObjectType.Package } },
                { FilterObjectType.SSISPackage, new[] { SharedObjectTypeEnum.ObjectType.SsisPackage } },
                { FilterObjectType.SSISSource, new[] { SharedObjectTypeEnum.ObjectType.SSISDataSource } },
                { FilterObjectType.SSISDestination, new[] { SharedObjectTypeEnum.ObjectType.SSISDataDestination } },
                { FilterObjectType.MultidimensionCube, new[] { SharedObjectTypeEnum.ObjectType.Cube } },
                { FilterObjectType.MultidimensionDimension, new[] { SharedObjectTypeEnum.ObjectType.Dimension } },
                { FilterObjectType.DataSourceView, new[] { SharedObjectTypeEnum.ObjectType.View } },
                { FilterObjectType.PowerBiDashboard, new[] { SharedObjectTypeEnum.ObjectType.Dashboard } },
                { FilterObjectType.PowerBiDataflow, new[] { SharedObjectTypeEnum.ObjectType.Dataflow } },
                { FilterObjectType.TableauOwnedDataModel, new[] { SharedObjectTypeEnum.ObjectType.DataModel } },
                { FilterObjectType.HevoDatasets, new[] { SharedObjectTypeEnum.ObjectType.Dataset } },
                { FilterObjectType.HevoDestinations, new[] { SharedObjectTypeEnum.ObjectType.HevoDestination } },
                { FilterObjectType.HevoSources, new[] { SharedObjectTypeEnum.ObjectType.HevoSource } },
                { FilterObjectType.HevoTransformations, new[] { SharedObjectTypeEnum.ObjectType.HevoTransformed } },
                { FilterObjectType.HevoMappings, new[] { SharedObjectTypeEnum.ObjectType.HevoEtl } },
                { FilterObjectType.CoalesceProcess, new[] { SharedObjectTypeEnum.ObjectType.Process } },
                { FilterObjectType.RuntimeSources, new[] { SharedObjectTypeEnum.ObjectType.Source } },
                { FilterObjectType.RuntimeSinks, new[] { SharedObjectTypeEnum.ObjectType.Sink } },
                { FilterObjectType.All, new SharedObjectTypeEnum.ObjectType[0] },
                { FilterObjectType.Undefined, new SharedObjectTypeEnum.ObjectType[0] }
            };

        /// <summary>
        /// Each grouping is a deferred query over the whole enum, run again every time it is
        /// enumerated. A kind belongs to a grouping when any of its object types passes the table
        /// test. All and Undefined map to nothing, so they never appear.
        /// </summary>
        public static IEnumerable<FilterObjectType> FilterTypesStoredInTablesTable
            => FilterTypesWhere(SharedObjectTypeEnum.IsTableLikeObject);

        public static IEnumerable<FilterObjectType> FilterTypesStoredInProceduresTable
            => FilterTypesWhere(SharedObjectTypeEnum.IsProcedureLikeObject);

        public static IEnumerable<FilterObjectType> FilterTypesStoredInReportsTable
            => FilterTypesWhere(SharedObjectTypeEnum.IsReportLikeObject);

        /// <summary>
        /// Object types a rule of the kind applies to: the listed ones, or else the object type of
        /// the same name; none for All, Undefined and kinds without an object type.
        /// </summary>
        public static IEnumerable<SharedObjectTypeEnum.ObjectType> GetObjectTypesForFilterType(FilterObjectType filterObjectType)
        {
            // All and Undefined have empty entries so that the lookup stops here and returns
            // nothing instead of trying the name fallback. Several kinds share one object type:
            // MaterializedView and DataSourceView both give View, Task and JOB both give Job, and
            // Stream and DataStream both give StreamOnTable. Because of this, the reverse lookup
            // has to choose one kind.
            if (objectTypesByFilterType.TryGetValue(filterObjectType, out SharedObjectTypeEnum.ObjectType[] listed))
            {
                // Returns the stored array itself rather than a copy, so writing into the result
                // would change the mapping for every later call.
                return listed;
            }
            // Enum.TryParse with no ignoreCase argument compares case-sensitively, so the fallback
            // only hits on an exact member-name match. Cube, Dashboard, Dataset and Table are
            // resolved this way; a kind such as Connection gets an empty result unless the object
            // type enum has a member with that exact name.
            return Enum.TryParse(filterObjectType.ToString(), out SharedObjectTypeEnum.ObjectType sameName)
                ? new[] { sameName }
                : new SharedObjectTypeEnum.ObjectType[0];
        }

        /// <summary>
        /// The first kind (in declaration order) that covers the object type; null when none does.
        /// </summary>
        public static FilterObjectType? GetFilterObjectTypeForObjectType(SharedObjectTypeEnum.ObjectType? objectType)
        {
            if (!objectType.HasValue)
            {
                return null;
            }
            // Enum.GetValues yields values in numeric order, which here is declaration order, so
            // the earliest kind that covers the type wins. For example, View gives DataSourceView
            // (declared before MaterializedView and View), Job gives JOB rather than Task,
            // StreamOnTable gives DataStream rather than Stream, and Cube gives Cube rather than
            // MultidimensionCube. Each call rebuilds the lookup for every kind, so the cost grows
            // with the number of kinds.
            foreach (FilterObjectType filterObjectType in Enum.GetValues(typeof(FilterObjectType)))
            {
                if (GetObjectTypesForFilterType(filterObjectType).Contains(objectType.Value))
                {
                    return filterObjectType;
                }
            }
            // Reached when no kind covers the type: the type has no matching member name and
            // appears in no table entry.
            return null;
        }

        /// <summary>
        /// Plural display name ("Stored procedures", "Datasets").
        /// </summary>
        public static string GetDisplayNamePlural(FilterObjectType filterObjectType)
        {
            // Both steps are delegated to EnumCodes, so the wording comes from the filter kind
            // itself, not from the object types it maps to.
            return EnumCodes.Pluralize(EnumCodes.ToDisplay(filterObjectType));
        }

        /// <summary>
        /// The table tests come from SharedObjectTypeEnum and take a nullable object type, so each
        /// mapped type is converted implicitly before it is tested.
        /// </summary>
        private static IEnumerable<FilterObjectType> FilterTypesWhere(Func<SharedObjectTypeEnum.ObjectType?, bool> storedInTable)
        {
            return Enum.GetValues(typeof(FilterObjectType)).Cast<FilterObjectType>()
                .Where(filterObjectType => GetObjectTypesForFilterType(filterObjectType).Any(objectType => storedInTable(objectType)));
        }
    }
}
