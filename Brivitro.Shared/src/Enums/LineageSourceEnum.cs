/*
 * Lists the origins a lineage entry can have, with a pair of converters that hand the work to
 * EnumCodes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Shared.Enums
{
    /// <summary>
    /// Where a data lineage entry came from; stored as an upper-case code.
    /// </summary>
    public static class LineageSourceEnum
    {
        public enum LineageSource
        {
            ApacheAtlas,
            APIParser,
            AQReportToDashboard,
            AQTableToAnalysis,
            AQTableToDataset,
            AzureBlobStorage,
            AzureDataFactory,
            AzureSynapse,
            BuiltInSource,
            Calculated,
            Catalog_Purview,
            CloudAgentUniverseDataset,
            CloudAgentUniverseVariable,
            CopyIntoSnowflake,
            CopyIntoSnowflakePipe,
            Databricks,
            DataProcess,
            DdlTrigger,
            Documented,
            DTSX,
            FivetranDataProcess,
            FromSsrs,
            Generated,
            Import,
            ImportViaAnotherDatabase,
            InsideDatabase,
            InternalDatasetDataflow,
            LinkedSource,
            LinkedSources,
            OpenLineage,
            Parser,
            PowerBi,
            PowerBiImport,
            PowerBiMeasures,
            PowerBiSource,
            Procedure_DB,
            RdlReportRdlDataSet,
            RedashDashboard,
            RedashDataset,
            Script,
            ScriptParser,
            SSAS,
            SSAS_Multidimensional,
            SsasMultidimensionalDatabase,
            SSIS,
            SynonymDirectRow,
            TableauReporting,
            TableName,
            Unspecified,
            Xmla,
            /// <summary>
            /// Members take implicit values in declaration order. Adding a new member at the end
            /// keeps the numbers of the existing ones, while inserting one into the alphabetical
            /// run would shift every member after it, which matters wherever the numeric value is
            /// kept.
            /// </summary>
            Tableau
        }

        /// <summary>
        /// Null passes straight through as null; only a real value reaches EnumCodes.ToCode.
        /// </summary>
        public static string TypeToString(LineageSource? lineageSource)
        {
            return lineageSource.HasValue ? EnumCodes.ToCode(lineageSource.Value) : null;
        }

        /// <summary>
        /// Unlike the writer, this passes its input to EnumCodes.FromCode unchecked, so what a
        /// null, empty or unknown code yields is decided there.
        /// </summary>
        public static LineageSource? StringToType(string lineageSource)
        {
            return EnumCodes.FromCode<LineageSource>(lineageSource);
        }
    }
}
