using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Shared.Enums
{
    /// <summary>
    /// Subtypes that refine an object kind (an external table, a CLR procedure ...); stored as an upper-case code. A kind without a subtype is stored with the kind's own code.
    /// </summary>
    public static class SharedObjectSubtypeEnum
    {
        public enum ObjectSubtype
        {
            AmazonRedshift,
            Array,
            AzureDataFactoryPipeline,
            AzureDataset,
            AzureStorageBlobContainer_DeltaLake,
            BIDataset,
            CLRTrigger,
            Collection,
            Column,
            COLUMN_TABLEAU,
            COLUMN_TABLEAU_DASHBOARD_ZONE,
            COLUMN_TABLEAU_SHEET,
            COLUMN_TABLEAU_SHEET_FIELD_CALCULATION,
            COLUMN_TABLEAU_SHEET_FIELD_COLUMN,
            COMPUTED_COLUMN,
            CubeMeasure,
            DashboardRedash,
            databaseTrigger,
            DatabricksPipeline,
            DataPreparationFieldLk,
            DataPreparationPageLk,
            DataPreparationSemanticModelCalculatedColumnLk,
            DataPreparationSemanticModelColumnLk,
            DataPreparationSemanticModelMeasureLk,
            DataPreparationSemanticModelTableLk,
            DataPreparationVisualChartLk,
            DataPreparationVisualLk,
            Dataset,
            DatasourceTableFile,
            dmlTrigger,
            Dynamic,
            Element,
            External,
            ExternalTable,
            ExternalTable_AWSS3Bucket,
            Field,
            File,
            FormField,
            FunctionCLR,
            FunctionSynonym,
            Generic,
            Horizontal,
            Iceberg,
            Import,
            InputDataset,
            List,
            Managed,
            Map,
            MaterializedView,
            Object,
            ObjectId,
            OutputDataset,
            Pipe,
            PipelineTrigger,
            POWER_QI_ITEM,
            PowerBIDataset,
            PowerBITable,
            ProcedureCLR,
            QlikApp,
            QlikDataset,
            QlikSenseDatasetTable,
            QlikSenseOther,
            QlikSenseTable,
            QlikSenseVisualization,
            QlikTable,
            QSDashboard,
            QSDataSet,
            QSight,
            QSightTable,
            QueryRedash,
            QuerySource,
            QuickSightDataSet,
            QuickSightDataSetTable,
            QuickSightReport,
            Record,
            RestAPI,
            SapBoDataProvider,
            SapBoReport,
            SapBoUniverse,
            Select,
            Set,
            SharePointList,
            Sheet,
            SPCOLUMN,
            SQL,
            SSISPackage,
            SSRS,
            SSRSDataSet,
            SSRSPowerBiReport,
            Stage,
            STANDARD,
            StoredProcedureSynonym,
            Table,
            TableauDatabaseTable,
            TableSynonym,
            Textbox,
            TriggerCLR,
            VerticalGroup,
            View,
            ViewSynonym,
            VISUAL,
            VisualizationRedash
        }

        /// <summary>
        /// Subtypes of triggers, in the order they are offered.
        /// </summary>
        public static readonly IEnumerable<ObjectSubtype> TriggerSubtypes = new[]
        {
            ObjectSubtype.dmlTrigger, ObjectSubtype.databaseTrigger, ObjectSubtype.CLRTrigger
        };

        /// <summary>
        /// Subtypes of columns, as listed for the Column kind below.
        /// </summary>
        public static IEnumerable<ObjectSubtype> ColumnSubtypes => classTypeMap[SharedObjectTypeEnum.ObjectType.Column];

        /// <summary>
        /// Subtypes a kind can have; a kind missing here has only its default subtype.
        /// </summary>
        public static readonly Dictionary<SharedObjectTypeEnum.ObjectType, ObjectSubtype[]> classTypeMap =
            new Dictionary<SharedObjectTypeEnum.ObjectType, ObjectSubtype[]>
            {
                { SharedObjectTypeEnum.ObjectType.Table, new[] { ObjectSubtype.Table, ObjectSubtype.ExternalTable, ObjectSubtype.ExternalTable_AWSS3Bucket, ObjectSubtype.Iceberg, ObjectSubtype.Dynamic, ObjectSubtype.TableSynonym } },
                { SharedObjectTypeEnum.ObjectType.View, new[] { ObjectSubtype.View, ObjectSubtype.MaterializedView, ObjectSubtype.ViewSynonym } },
                { SharedObjectTypeEnum.ObjectType.Procedure, new[] { ObjectSubtype.STANDARD, ObjectSubtype.ProcedureCLR, ObjectSubtype.StoredProcedureSynonym } },
                { SharedObjectTypeEnum.ObjectType.Function, new[] { ObjectSubtype.STANDARD, ObjectSubtype.FunctionCLR, ObjectSubtype.FunctionSynonym } },
                { SharedObjectTypeEnum.ObjectType.Trigger, TriggerSubtypes.ToArray() },
                { SharedObjectTypeEnum.ObjectType.Column, new[] { ObjectSubtype.Column, ObjectSubtype.COMPUTED_COLUMN } }
            };

        /// <summary>
        /// Code of the subtype; with no subtype, the code of the kind itself.
        /// </summary>
        public static string TypeToString(SharedObjectTypeEnum.ObjectType? objectType, ObjectSubtype? subtype)
        {
            if (subtype.HasValue)
            {
                return EnumCodes.ToCode(subtype.Value);
            }
            return SharedObjectTypeEnum.TypeToString(objectType);
        }

        public static string TypeToStringForSettings(SharedObjectTypeEnum.ObjectType? objectType, ObjectSubtype? subtype)
        {
            return TypeToString(objectType, subtype);
        }

        /// <summary>
        /// Display name of the subtype; with no subtype, the single display name of the kind.
        /// </summary>
        public static string TypeToStringForSingle(SharedObjectTypeEnum.ObjectType? objectType, ObjectSubtype? subtype)
        {
            if (subtype.HasValue && subtype != ObjectSubtype.STANDARD)
            {
                return EnumCodes.ToDisplay(subtype.Value);
            }
            return SharedObjectTypeEnum.TypeToStringForSingle(objectType);
        }

        /// <summary>
        /// Reads a stored code; an empty or unknown code gives the kind's default subtype.
        /// </summary>
        public static ObjectSubtype StringToType(SharedObjectTypeEnum.ObjectType? objectType, string subtype)
        {
            return EnumCodes.FromCode<ObjectSubtype>(subtype) ?? GetDefaultByMainType(objectType);
        }

        /// <summary>
        /// Turns a display name ("External table") into its code ("EXTERNAL_TABLE"); text that is
        /// already a code is returned unchanged.
        /// </summary>
        public static string DisplayStringToString(string displayString)
        {
            if (string.IsNullOrWhiteSpace(displayString))
            {
                return displayString;
            }
            string trimmed = displayString.Trim();
            foreach (ObjectSubtype subtype in Enum.GetValues(typeof(ObjectSubtype)))
            {
                if (string.Equals(EnumCodes.ToDisplay(subtype), trimmed, StringComparison.OrdinalIgnoreCase))
                {
                    return EnumCodes.ToCode(subtype);
                }
            }
            return trimmed.Replace(' ', '_').ToUpperInvariant();
        }

        /// <summary>
        /// The subtype named as the kind when there is one (Table, View, Column), else STANDARD.
        /// </summary>
        public static ObjectSubtype GetDefaultByMainType(SharedObjectTypeEnum.ObjectType? objectType)
        {
            if (objectType.HasValue && Enum.TryParse(objectType.Value.ToString(), out ObjectSubtype sameName))
            {
                return sameName;
            }
            return ObjectSubtype.STANDARD;
        }

        /// <summary>
        /// Allowed subtype codes of a kind as a SQL list: 'TABLE','EXTERNAL_TABLE',...
        /// </summary>
        public static string GetListOfSubtypesString(SharedObjectTypeEnum.ObjectType objectType)
        {
            IEnumerable<ObjectSubtype> subtypes = classTypeMap.TryGetValue(objectType, out ObjectSubtype[] fit)
                ? fit
                : new[] { GetDefaultByMainType(objectType) };
            return string.Join(",", subtypes.Select(subtype => "'" + TypeToString(objectType, subtype) + "'"));
        }

        public static bool IsSynonym(string subtype)
        {
            return subtype != null && subtype.Trim().EndsWith("SYNONYM", StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsSynonym(ObjectSubtype? subtype)
        {
            return subtype.HasValue && IsSynonym(EnumCodes.ToCode(subtype.Value));
        }
    }
}
