/*
 * Maps repository object kinds between the ObjectType enum, the upper-case codes the repository
 * stores, and the display names used in the tree, in menus and in running text. It also sorts
 * kinds by the repository table that keeps them. TypeToString builds a code by putting underscores
 * at word boundaries. A case-insensitive dictionary, built once when the class loads, maps both
 * codes and member names back to kinds, and StringToType, StringToTypeForMenu and IsTypeName all
 * read text through it. Display names start from SplitWords in TypeToStringForSingle, and the
 * lower-case and plural forms are built from that single name. Fixed arrays of kinds drive both
 * the predicates and the quoted SQL lists, so editing an array changes both, and nothing changes
 * after initialization.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Brivitro.Shared.Enums
{
    /// <summary>
    /// Kinds of repository objects. The repository stores a kind as an upper-case code made from the
    /// member name with an underscore between words (LookupValue is "LOOKUP_VALUE", Table is "TABLE").
    /// </summary>
    public static class SharedObjectTypeEnum
    {
        /// <summary>
        /// Every code and display name is built from these member names, so renaming a member
        /// changes what the repository stores and what users read. The values are implicit and
        /// follow declaration order, so inserting a member shifts the number of every member after
        /// it.
        /// </summary>
        public enum ObjectType
        {
            AdfActivity,
            AdfCopyActivity,
            /// <summary>
            /// Its code is "ADF_DATASET" and its single name is "ADF dataset": a run of capitals
            /// stays one word until the capital that begins a lower-case run.
            /// </summary>
            ADFDataset,
            AdfExecuteSsisPackage,
            ADFPipeline,
            ADFSinkDataset,
            ADFSourceDataset,
            /// <summary>
            /// Existing underscores are kept. The code is "ADLS_GEN2_ACCOUNT" and the single name
            /// is "ADLS gen2 account"; the digit does not start a new word.
            /// </summary>
            ADLS_Gen2_Account,
            ADLS_Gen2_Blob,
            ADLS_Gen2_Child,
            ADLS_Gen2_Container,
            ADLS_Gen2_Directory,
            ADLS_Gen2_Parent,
            AllDocumentation,
            Any,
            ApacheAtlas_Azure_blob_path,
            ApacheAtlas_Azure_blob_resourceset,
            ApacheAtlas_Azure_blob_service,
            ApacheAtlas_DataSet,
            Api,
            Api_Endpoint,
            APIMLModel,
            APIModelDeployment,
            APIModelDeployProcess,
            APIModelTrainBuildProcesses,
            APP,
            Application,
            AppList,
            Area,
            AreaGroup,
            AreaToSoftwareListLink,
            AtlasColumn,
            AtlasDatabase,
            AtlasTable,
            AtlasView,
            Attribute,
            AwsView,
            AzureCognitiveSearchService,
            AzureDataFactory,
            AzureSqlClientConnection,
            AzureSqlDatabase,
            AzureSqlmi,
            AzureSqlQuery,
            AzureSqlStoredProcedure,
            AzureSqlStoredProcedureStatementOperation,
            BasedefTable,
            BISemanticModel,
            Brivitro_Domain,
            Bucket,
            Business_term,
            BusinessArea,
            BusinessGlossary,
            BusinessGlossaryClass,
            CatalogAirflowRunOperation,
            CatalogAirflowWorkspace,
            CatalogColumnLineage,
            CatalogGroup,
            CatalogIntermediate,
            CatalogObjectLineage,
            CheckConstraint,
            ChildRelation,
            Code_snippet,
            Collection,
            CollectionMongoDB,
            Column,
            Column_Type_Definition,
            ColumnDataFlow,
            ColumnFolder,
            ColumnLineage,
            ColumnPK,
            Columns,
            ConfluenceApiDatabase,
            Connection,
            ConnectionByFile,
            ConnectionString,
            Constraint,
            Container,
            ContainerFolder,
            Copy,
            CopyCommand,
            Cube,
            Custom,
            CustomImage,
            CustomInterfaceObject,
            CustomObject,
            Dashboard,
            DashboardDataset,
            DashboardVisualization,
            Data1,
            Data_File,
            DataArea,
            Database,
            Database_connectionless,
            DatabaseDatasource,
            DatabaseFile,
            DatabaseGroup,
            DatabaseObject,
            DatabasesFolder,
            DatabricksPipeline,
            DataChangeTracking,
            DataConnection,
            DataDomain,
            DataDomainArea,
            Dataflow,
            DataflowTableauReport,
            Datalake,
            DataLineageProcess,
            DataLink,
            DataModel,
            DataPipeline,
            DataProduct,
            Dataset,
            DataSetColumn,
            DatasetTableauReport,
            DataSource,
            DataSources,
            DataSourcesFolder,
            DataStore,
            DataTransfer,
            DataType,
            DataverseEnvironment,
            DataVirtualizationPackageColumn,
            DB,
            DBDatabase,
            DBFunction,
            DBSchema,
            DBTable,
            DBTableColumn,
            DBTrigger,
            DBView,
            DdlScript,
            DefaultValue,
            Dependency,
            Destination,
            Diagram,
            Dimension,
            DimensionFolder,
            DimTable,
            Documentation,
            Domain,
            DomainFolder,
            DomainGroup,
            DomainOrArea,
            Domains,
            DomainsFolder,
            DomainToSoftwareListLink,
            DSRDataAgent,
            Edge,
            Entity,
            Entity_Attribute,
            Enum,
            ERD,
            ErdDiagram,
            /// <summary>
            /// Already upper case with an underscore, so the code is the member name unchanged,
            /// "ETL_LINEAGE". The single name is "ETL LINEAGE" because both words pass the acronym
            /// test.
            /// </summary>
            ETL_LINEAGE,
            ETL_PACKAGE,
            ETLJobFolder,
            ETLProgram,
            ExploreDiagram,
            ExtendedProperty,
            ExtendedValidations,
            External_data,
            ExternalModel,
            ExternalSystem,
            ExternalTable,
            FalconCluster,
            FalconFeed,
            FalconFeedCreation,
            FalconProcess,
            Field,
            FieldLookup,
            File,
            File_Database,
            FileSystemFile,
            FileSystemFolder,
            Filter,
            FlatFile,
            Folder,
            FolderDatabase,
            FolderDatabases,
            FolderDomains,
            FolderFolder,
            FolderForDatabase,
            FolderGlossaries,
            FolderLike,
            FolderSources,
            FolderTagFolder,
            FolderTermFolder,
            FolderTreeFolder,
            ForeignKey,
            Form,
            Function,
            GenericFolder,
            Glossaries,
            GlossariesFolder,
            Glossary,
            Glossary_Area,
            Glossary_Domain,
            GlossaryCategory,
            GlossaryEntry,
            GlossaryTerm,
            GlossaryTerms,
            GlossaryTermType,
            GraphEdge,
            GraphNode,
            HevoDestination,
            HevoEtl,
            HevoSource,
            HevoTransformed,
            Home,
            Html,
            Import,
            Index,
            IndexAlias,
            INGESTION_PROCESS_EXECUTION,
            InputDataset,
            Instance,
            Item,
            JavaClass,
            Job,
            KAFKA_TOPIC,
            Key,
            Layout,
            Link,
            LinkableArea,
            LinkableDomain,
            LINKED,
            LinkedDatabase,
            LinkedSource,
            LoadProcess,
            LoadProcessExecution,
            Look,
            Lookup,
            LookupParameter,
            LookupTable,
            LookupValue,
            ManualDatabase,
            MappingFolder,
            MappingTransformationFolder,
            Measure,
            MgmtFunction_MLexperiment,
            MicrostrategyReport,
            MlModel,
            MlModelEndpoint,
            MlPipeline,
            Model,
            Module,
            Mongo_Entity,
            Node,
            None,
            Note,
            Notebook,
            Object,
            /// <summary>
            /// The code is "OBJECT_TYPE_APACHE_ATLAS_KAFKA_TOPIC" and the single name is "Object
            /// type apache atlas kafka topic". The first word is capitalized because it is not an
            /// acronym.
            /// </summary>
            object_type_ApacheAtlasKafkaTopic,
            object_type_ApacheAtlasSubLevelLineageParticipant,
            ObjectRoutine,
            ObjectsFolder,
            ObjectStorage,
            ObjectStorageFile,
            ObjectStorageFolder,
            ObjectStorageMapFile,
            ObjectStorageObject,
            ObjectStorageTable,
            ObjectTypeDatabase,
            ODBC,
            ODBCDataSource,
            OLAP,
            Olap_Cube,
            Olap_Dimension,
            Other,
            OtherExternalView,
            OtherSource,
            OtherTable,
            OtherView,
            OutputDataset,
            Ozone_bucket,
            Ozone_child,
            Ozone_key,
            Ozone_parent,
            Package,
            PackageRDBMS,
            Parameter,
            PBI_Semantic_Model,
            PBIRReport,
            Pipeline,
            PipelineTask,
            PortalDashboard,
            PowerBIRdlDataset,
            PowerBIReport,
            Procedure,
            Procedure_Batch_BusinessRules,
            ProcedureParameter,
            ProcedureParameterDataset,
            Process,
            ProcessChild,
            ProcessObject,
            Program,
            ProgramDevOps,
            ProgramETL,
            PROJECT,
            PublicView,
            PurviewOrganization,
            PurviewOrganizationLineOfBusiness,
            PurviewOrganizationUnit,
            Query,
            QUERY_EXECUTION,
            QueryField,
            QuickSightAnalysis,
            QuickSightDashboard,
            ReferenceSummary,
            ReflectionClass,
            ReflectionInterface,
            RelatedDomain,
            Relation,
            Relationship,
            Report,
            ReportColumn,
            ReportFile,
            Reporting,
            ReportOnline,
            Repository,
            ResultSet,
            ResultSetColumn,
            ROLE,
            Root,
            SalesforceOrganization,
            SapBoDataProvider,
            SapBoReport,
            SapBoUniverse,
            SapPackage,
            ScalarFunction,
            Schema,
            Script,
            SearchIndex,
            SearchIndex_Area,
            SearchLinkedObjects,
            SemanticModel,
            SenseApp,
            SenseSheet,
            Separator,
            SeparatorLine,
            Sequence,
            SequenceColumn,
            Server,
            ServerConnectionCollection,
            Service,
            SFQLQuery,
            Sheet,
            SingleObject,
            Sink,
            Sla,
            SnowflakeQuery,
            Source,
            SourceObject,
            SPARK_CLUSTER,
            SqlQuery,
            SqlScript,
            SQLStoredProcedure,
            SsasDataTable,
            SSISDataDestination,
            SSISDataSource,
            SsisPackage,
            SsisPackageProcess,
            StoredProcedure,
            StoredProcedureQuery,
            StoredProcedureResultSet,
            StoredProcedures,
            StreamOnTable,
            Structure,
            StructureColumn,
            SUBPROGRAM,
            SuppinfoStructure,
            Synonym,
            SynonymSource,
            SystemView,
            Table,
            TableauDatabaseTable,
            TableColumn,
            /// <summary>
            /// IsFolder treats this member as a folder kind. Its single name is "Tables" and its
            /// plural is "Tableses", so the menu text "Tables" reads back as Table, not as this
            /// member.
            /// </summary>
            Tables,
            TableType,
            TableTypeDefinition,
            TableView,
            Term,
            TermRelationship,
            /// <summary>
            /// This works like Tables: its plural is "Termses", so the menu text "Terms" reads back
            /// as Term.
            /// </summary>
            Terms,
            TermsGlossary,
            TermUDF,
            Topic,
            Transformation,
            Trigger,
            Type,
            Type_Script_Type_Details,
            TypeReference,
            TypeSchema,
            UDCL,
            UDF,
            UDT,
            Undefined,
            UnifiedCatalog,
            UniqueConstraint,
            UniqueKey,
            UniversalConnection,
            Unknown,
            UnresolvedEntity,
            UnstructuredDataSet,
            UnstructuredDataStore,
            UserColumn,
            UserDefinedDataType,
            UserDefinedType,
            UserDescription,
            UserPermission,
            UserTable,
            ValidationRule,
            View,
            ViewQuery,
            VirtualPowerBiDataset,
            Visualisation,
            Visualization,
            Volume,
            Warehouse,
            WarehouseDestination,
            Workflow,
            XmlFile,
            Catalog,
            ViewColumn,
            ContentFolder,
            DatabaseFolder,
            Sql
        }

        /// <summary>
        /// Kinds kept in the repository's tables table.
        /// </summary>
        private static readonly ObjectType[] typesStoredInTablesTable =
        {
            ObjectType.Table, ObjectType.View, ObjectType.Structure, ObjectType.ExternalTable, ObjectType.StreamOnTable,
            ObjectType.Entity, ObjectType.File, ObjectType.Topic, ObjectType.Collection, ObjectType.CollectionMongoDB,
            ObjectType.CustomObject, ObjectType.SearchIndex, ObjectType.DBTable, ObjectType.DBView, ObjectType.TableView,
            ObjectType.UserTable, ObjectType.SystemView, ObjectType.DimTable, ObjectType.LookupTable, ObjectType.FlatFile,
            ObjectType.AtlasTable, ObjectType.AtlasView, ObjectType.AwsView, ObjectType.OtherTable, ObjectType.OtherView,
            ObjectType.OtherExternalView, ObjectType.PublicView, ObjectType.TableauDatabaseTable, ObjectType.ObjectStorageTable,
            ObjectType.UnstructuredDataSet, ObjectType.Dataset, ObjectType.DashboardDataset, ObjectType.PowerBIRdlDataset,
            ObjectType.VirtualPowerBiDataset, ObjectType.SemanticModel, ObjectType.PBI_Semantic_Model, ObjectType.BISemanticModel,
            ObjectType.DataModel, ObjectType.Dataflow, ObjectType.DatasetTableauReport, ObjectType.DataflowTableauReport,
            ObjectType.Cube, ObjectType.Dimension, ObjectType.SsasDataTable,
            ObjectType.ADFDataset, ObjectType.ADFSourceDataset, ObjectType.ADFSinkDataset,
            ObjectType.ApacheAtlas_DataSet, ObjectType.KAFKA_TOPIC, ObjectType.object_type_ApacheAtlasKafkaTopic,
            ObjectType.XmlFile, ObjectType.FileSystemFile, ObjectType.ObjectStorageFile,
            ObjectType.ObjectStorageObject, ObjectType.ObjectStorageMapFile, ObjectType.BasedefTable,
            ObjectType.TableTypeDefinition, ObjectType.SuppinfoStructure, ObjectType.UnstructuredDataStore,
            ObjectType.ApacheAtlas_Azure_blob_path, ObjectType.ApacheAtlas_Azure_blob_resourceset,
            ObjectType.ViewQuery, ObjectType.ResultSet, ObjectType.StoredProcedureResultSet
        };

        /// <summary>
        /// Report kinds (datasets, semantic models, cubes) that are kept in the tables table and not in
        /// the reports table.
        /// </summary>
        private static readonly ObjectType[] reportTypesStoredInTablesTable =
        {
            ObjectType.Dataset, ObjectType.DashboardDataset, ObjectType.PowerBIRdlDataset, ObjectType.VirtualPowerBiDataset,
            ObjectType.SemanticModel, ObjectType.PBI_Semantic_Model, ObjectType.BISemanticModel, ObjectType.DataModel,
            ObjectType.Dataflow, ObjectType.DatasetTableauReport, ObjectType.DataflowTableauReport, ObjectType.Cube,
            ObjectType.Dimension, ObjectType.SsasDataTable
        };

        /// <summary>
        /// Kinds kept in the repository's procedures table.
        /// </summary>
        private static readonly ObjectType[] typesStoredInProceduresTable =
        {
            ObjectType.Procedure, ObjectType.Function, ObjectType.StoredProcedure, ObjectType.ScalarFunction, ObjectType.DBFunction,
            ObjectType.SQLStoredProcedure, ObjectType.AzureSqlStoredProcedure, ObjectType.ObjectRoutine, ObjectType.UDF,
            ObjectType.Pipeline, ObjectType.DataPipeline, ObjectType.DatabricksPipeline, ObjectType.PipelineTask, ObjectType.Job,
            ObjectType.Process, ObjectType.ProcessObject, ObjectType.DataLineageProcess, ObjectType.Transformation, ObjectType.Package,
            ObjectType.Program, ObjectType.ProgramETL, ObjectType.ProgramDevOps, ObjectType.ETLProgram, ObjectType.SUBPROGRAM,
            ObjectType.Workflow, ObjectType.ADFPipeline, ObjectType.AdfActivity, ObjectType.AdfCopyActivity,
            ObjectType.AdfExecuteSsisPackage, ObjectType.Copy, ObjectType.CopyCommand, ObjectType.SsisPackage,
            ObjectType.SsisPackageProcess, ObjectType.Api, ObjectType.Notebook, ObjectType.MlPipeline, ObjectType.DataTransfer,
            ObjectType.LoadProcess, ObjectType.SqlScript, ObjectType.Script, ObjectType.HevoEtl, ObjectType.FalconProcess,
            ObjectType.Synonym, ObjectType.MlModel, ObjectType.APIMLModel, ObjectType.APIModelDeployment,
            ObjectType.APIModelDeployProcess, ObjectType.APIModelTrainBuildProcesses, ObjectType.MlModelEndpoint,
            ObjectType.ETL_PACKAGE, ObjectType.LoadProcessExecution, ObjectType.INGESTION_PROCESS_EXECUTION,
            ObjectType.QUERY_EXECUTION, ObjectType.StoredProcedureQuery, ObjectType.AzureSqlQuery,
            ObjectType.AzureSqlStoredProcedureStatementOperation, ObjectType.Procedure_Batch_BusinessRules,
            ObjectType.ProcessChild, ObjectType.CatalogAirflowRunOperation, ObjectType.FalconFeedCreation,
            ObjectType.SapPackage, ObjectType.SnowflakeQuery, ObjectType.MgmtFunction_MLexperiment,
            ObjectType.DdlScript
        };

        /// <summary>
        /// Kinds kept in the repository's reports table.
        /// </summary>
        private static readonly ObjectType[] typesStoredInReportsTable =
        {
            ObjectType.Report, ObjectType.Dashboard, ObjectType.Visualization, ObjectType.Visualisation, ObjectType.Sheet,
            ObjectType.Look, ObjectType.MicrostrategyReport, ObjectType.ReportOnline, ObjectType.ReportFile, ObjectType.PBIRReport,
            ObjectType.PowerBIReport, ObjectType.QuickSightAnalysis, ObjectType.QuickSightDashboard, ObjectType.SapBoReport,
            ObjectType.SapBoUniverse, ObjectType.SapBoDataProvider, ObjectType.SenseApp, ObjectType.SenseSheet,
            ObjectType.PortalDashboard, ObjectType.DashboardVisualization, ObjectType.Form, ObjectType.Query, ObjectType.SqlQuery,
            ObjectType.Layout
        };

        /// <summary>
        /// Kinds kept in the repository's columns table.
        /// </summary>
        private static readonly ObjectType[] typesStoredInColumnsTable =
        {
            ObjectType.Column, ObjectType.ReportColumn, ObjectType.TableColumn, ObjectType.DBTableColumn, ObjectType.UserColumn,
            ObjectType.Field, ObjectType.Measure, ObjectType.Attribute, ObjectType.DataSetColumn, ObjectType.SequenceColumn,
            ObjectType.StructureColumn, ObjectType.ResultSetColumn, ObjectType.QueryField, ObjectType.AtlasColumn,
            ObjectType.Entity_Attribute, ObjectType.DataVirtualizationPackageColumn
        };

        /// <summary>
        /// Kinds a procedure's dependencies can point at besides the kinds of its own table.
        /// </summary>
        private static readonly ObjectType[] dependencySupportTypes = { ObjectType.Synonym, ObjectType.Sequence };

        /// <summary>
        /// Folders of a documentation in the order the tree shows them.
        /// </summary>
        private static readonly ObjectType[] treeFoldersInOrder =
        {
            ObjectType.Table, ObjectType.View, ObjectType.Structure, ObjectType.Dataset, ObjectType.SemanticModel,
            ObjectType.Procedure, ObjectType.Function, ObjectType.Pipeline, ObjectType.Job, ObjectType.Report,
            ObjectType.Dashboard, ObjectType.Api, ObjectType.Lookup, ObjectType.Term
        };

        /// <summary>
        /// Containers (areas and domains) that objects are linked to rather than stored in.
        /// </summary>
        private static readonly ObjectType[] linkableContainers =
        {
            ObjectType.Area, ObjectType.Domain, ObjectType.LinkableArea, ObjectType.LinkableDomain, ObjectType.DomainOrArea
        };

        /// <summary>
        /// Built once, when the class is first used. BuildCodes reads no other static field, so
        /// where this field sits among the initializers does not matter.
        /// </summary>
        private static readonly Dictionary<string, ObjectType> typesByCode = BuildCodes();

        /// <summary>
        /// Each member adds two keys, its code and its member name. So "LOOKUP_VALUE",
        /// "LookupValue" and "lookupvalue" all find LookupValue.
        /// </summary>
        private static Dictionary<string, ObjectType> BuildCodes()
        {
            // Because case is ignored, a member's code and its name can be the same key: Table
            // gives "TABLE" and "Table". The indexer then just writes the same value twice.
            var codes = new Dictionary<string, ObjectType>(StringComparer.OrdinalIgnoreCase);
            // Enum.GetValues returns members in value order, which here is declaration order. If
            // two members produced the same key, the indexer would let the later one replace the
            // earlier without throwing.
            foreach (ObjectType type in Enum.GetValues(typeof(ObjectType)))
            {
                codes[TypeToString(type)] = type;
                codes[type.ToString()] = type;
            }
            return codes;
        }

        /// <summary>
        /// Upper-case code stored in the repository; null for null.
        /// </summary>
        public static string TypeToString(ObjectType? objectType)
        {
            // A null kind returns null, so callers can pass an unset kind straight through.
            if (!objectType.HasValue)
            {
                return null;
            }

            string name = objectType.Value.ToString();
            // The extra eight is only a starting capacity for the added underscores; the builder
            // grows if a name needs more.
            var code = new StringBuilder(name.Length + 8);
            for (int i = 0; i < name.Length; i++)
            {
                char c = name[i];
                // An underscore goes before a capital that starts a word. That is either after a
                // lower-case letter ("LookupValue" → "LOOKUP_VALUE") or, inside a run of capitals,
                // before the capital followed by a lower-case letter ("DBTable" → "DB_TABLE").
                // None is added at position zero or right after an existing underscore, so
                // "ADLS_Gen2_Account" keeps single underscores.
                if (i > 0 && char.IsUpper(c) && name[i - 1] != '_'
                    && (char.IsLower(name[i - 1]) || (i + 1 < name.Length && char.IsLower(name[i + 1]))))
                {
                    code.Append('_');
                }
                // Every character, including underscores and digits, is copied and upper-cased
                // with the invariant culture, so the code is the same on every machine.
                code.Append(char.ToUpperInvariant(c));
            }
            return code.ToString();
        }

        /// <summary>
        /// Reads a code (or a member name), ignoring case; null for an empty or unknown code.
        /// </summary>
        public static ObjectType? StringToType(string objectType)
        {
            // Null, empty or whitespace-only text counts as no kind, not as a failed lookup.
            if (string.IsNullOrWhiteSpace(objectType))
            {
                return null;
            }

            // Trimming lets padded text such as " TABLE " match. The dictionary ignores case, so
            // "table", "TABLE" and "Table" all give Table; anything else gives null.
            return typesByCode.TryGetValue(objectType.Trim(), out ObjectType type) ? type : (ObjectType?)null;
        }

        /// <summary>
        /// True when the text is the code, the member name or a display name (single or plural) of a kind.
        /// </summary>
        public static bool IsTypeName(string name)
        {
            // Blank text is never a type name.
            if (string.IsNullOrWhiteSpace(name))
            {
                return false;
            }

            string trimmed = name.Trim();
            // Three readings are tried in order: code or member name, then plural menu name (which
            // itself falls back to the first reading), then single display name. The last reading
            // rebuilds the single name of every member on each call, so the cost grows with the
            // number of enum members.
            return StringToType(trimmed) != null || StringToTypeForMenu(trimmed) != null
                || Enum.GetValues(typeof(ObjectType)).Cast<ObjectType>()
                    .Any(type => string.Equals(TypeToStringForSingle(type), trimmed, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Words of the member name: "GlossaryTerm" gives "Glossary term".
        /// </summary>
        public static string TypeToStringForSingle(ObjectType? objectType)
        {
            // A null kind returns null.
            if (!objectType.HasValue)
            {
                return null;
            }

            // SplitWords drops underscores and splits at case changes, for example "ADFDataset"
            // into "ADF" and "Dataset".
            string[] words = SplitWords(objectType.Value.ToString());
            var text = new StringBuilder();
            for (int i = 0; i < words.Length; i++)
            {
                if (i > 0)
                {
                    text.Append(' ');
                }
                string word = words[i];
                // A word is an acronym when it has at least two characters and all of its letters
                // are capitals. Digits are ignored, so "GEN2" would count but "Gen2" does not, and
                // a one-letter word never counts.
                bool acronym = word.Length > 1 && word.All(ch => !char.IsLetter(ch) || char.IsUpper(ch));
                if (i == 0)
                {
                    // The first word is capitalized and the rest of it lowered, unless it is an
                    // acronym; "object" from object_type_... becomes "Object" and "DB" stays "DB".
                    text.Append(acronym ? word : char.ToUpperInvariant(word[0]) + word.Substring(1).ToLowerInvariant());
                }
                else
                {
                    // Later words are lowered unless they are acronyms: "GlossaryTerm" gives
                    // "Glossary term" and "ProgramETL" gives "Program ETL".
                    text.Append(acronym ? word : word.ToLowerInvariant());
                }
            }
            return text.ToString();
        }

        /// <summary>
        /// The single display name in lower case (acronyms keep their case).
        /// </summary>
        public static string TypeToStringForSingleLower(ObjectType? objectType)
        {
            // A null kind returns null, so callers of the lower form get the same null handling.
            string single = TypeToStringForSingle(objectType);
            if (single == null)
            {
                return null;
            }

            // Splitting on spaces gives back the words of the single name, and the acronym test is
            // the same one, so only the capital of a non-acronym first word is lost. "Glossary
            // term" becomes "glossary term", "ADF dataset" is unchanged and "Data1" becomes
            // "data1".
            return string.Join(" ", single.Split(' ').Select(word =>
                word.Length > 1 && word.All(ch => !char.IsLetter(ch) || char.IsUpper(ch)) ? word : word.ToLowerInvariant()));
        }

        /// <summary>
        /// Name of one object in running text ("table", "stored procedure").
        /// </summary>
        public static string TypeToSingleObject(ObjectType? objectType)
        {
            // The same text as the lower single name, for example "stored procedure" for
            // StoredProcedure.
            return TypeToStringForSingleLower(objectType);
        }

        /// <summary>
        /// Plural display name used by the menu tree folders ("Tables", "Glossary terms").
        /// </summary>
        public static string TypeToStringForMenu(ObjectType? objectType)
        {
            // Pluralize works on the whole single name, so only its last word changes.
            string single = TypeToStringForSingle(objectType);
            // "Glossary term" becomes "Glossary terms" and "Business glossary" becomes "Business
            // glossaries"; a null kind returns null.
            return single == null ? null : Pluralize(single);
        }

        /// <summary>
        /// Reads a menu folder name (plural display name) back; the single name and the code are
        /// accepted too. Null when nothing matches.
        /// </summary>
        public static ObjectType? StringToTypeForMenu(string menuName)
        {
            // Blank text matches no menu name.
            if (string.IsNullOrWhiteSpace(menuName))
            {
                return null;
            }

            string trimmed = menuName.Trim();
            // Every member's plural is built and compared without regard to case, and the first
            // member in declaration order that matches is returned. For example, "glossary terms"
            // gives GlossaryTerm.
            foreach (ObjectType type in Enum.GetValues(typeof(ObjectType)))
            {
                if (string.Equals(TypeToStringForMenu(type), trimmed, StringComparison.OrdinalIgnoreCase))
                {
                    return type;
                }
            }
            // When no plural matches, the text is read as a code or member name. A single name
            // with spaces, such as "Glossary term", matches neither and gives null, but a one-word
            // single name such as "Table" still matches as a member name.
            return StringToType(trimmed);
        }

        /// <summary>
        /// Name used in following notifications: the single display name in lower case.
        /// </summary>
        public static string TypeToStringForFollowing(ObjectType? objectType)
        {
            // The same lower-case single name, for example "glossary term".
            return TypeToStringForSingleLower(objectType);
        }

        /// <summary>
        /// Text for logs and command-line output: the single display name.
        /// </summary>
        public static string TypeToTextString(ObjectType? objectType)
        {
            // The single display name without lowering, for example "Stored procedure".
            return TypeToStringForSingle(objectType);
        }

        /// <summary>
        /// True only for kinds in typesStoredInTablesTable. A null kind gives false, and Contains
        /// scans the array in order.
        /// </summary>
        public static bool IsTableLikeObject(ObjectType? objectType)
        {
            return objectType.HasValue && typesStoredInTablesTable.Contains(objectType.Value);
        }

        /// <summary>
        /// The same test against the procedures array. Synonym is listed there, so it counts as
        /// procedure-like.
        /// </summary>
        public static bool IsProcedureLikeObject(ObjectType? objectType)
        {
            return objectType.HasValue && typesStoredInProceduresTable.Contains(objectType.Value);
        }

        /// <summary>
        /// Dataset, the semantic models, Cube and the other kinds of reportTypesStoredInTablesTable
        /// are not in this array, so this returns false for them; they count as table-like instead.
        /// </summary>
        public static bool IsReportLikeObject(ObjectType? objectType)
        {
            return objectType.HasValue && typesStoredInReportsTable.Contains(objectType.Value);
        }

        /// <summary>
        /// Objects of a documentation (kept in the tables, procedures or reports table).
        /// </summary>
        public static bool IsRegularObject(ObjectType? objectType)
        {
            // A kind in none of the three arrays, such as Column, Lookup or Folder, is not
            // regular. Column kinds are checked by IsElementTermLinkable instead.
            return IsTableLikeObject(objectType) || IsProcedureLikeObject(objectType) || IsReportLikeObject(objectType);
        }

        /// <summary>
        /// Areas and domains: containers that objects are linked to.
        /// </summary>
        public static bool IsLinkableContainer(ObjectType? objectType)
        {
            // A null kind gives false.
            return objectType.HasValue && linkableContainers.Contains(objectType.Value);
        }

        /// <summary>
        /// Folder kinds of the tree, with the kinds that the trees' folder nodes are built with: an
        /// object folder (FolderForDatabase), the Tables and Terms folders that group documentations,
        /// a term type's folder and the repository's top folders (FolderDomains, FolderGlossaries,
        /// FolderSources). Areas and domains are containers (IsLinkableContainer), not folders: their
        /// nodes open their linked objects.
        /// </summary>
        public static bool IsFolder(ObjectType? objectType)
        {
            // The "is ... or" pattern tests the nullable directly, and null matches none of the
            // constants, so it yields false. Area and Domain are not listed, so they are never
            // folders here.
            return objectType is ObjectType.Folder or ObjectType.Import
                or ObjectType.FolderLike or ObjectType.GenericFolder or ObjectType.ContainerFolder or ObjectType.ObjectsFolder
                or ObjectType.FolderForDatabase or ObjectType.Tables or ObjectType.Terms or ObjectType.GlossaryTermType
                or ObjectType.FolderDomains or ObjectType.FolderGlossaries or ObjectType.FolderSources;
        }

        /// <summary>
        /// Kinds a glossary term can be linked to: regular objects, their columns, lookups and
        /// documentations. With includeContainers, areas and domains count too.
        /// </summary>
        public static bool IsTermLinkable(ObjectType? objectType, bool includeContainers = false)
        {
            // A null kind is never linkable, whatever includeContainers is.
            if (!objectType.HasValue)
            {
                return false;
            }

            // Lookup and Database are in none of the stored arrays, so they are named here.
            // Containers count only when the caller asks: Area gives false by default and true
            // with includeContainers.
            return IsRegularObject(objectType) || IsElementTermLinkable(objectType)
                || objectType == ObjectType.Lookup || objectType == ObjectType.Database
                || (includeContainers && IsLinkableContainer(objectType));
        }

        /// <summary>
        /// Elements inside an object (columns and their kin) that can be linked to a term.
        /// </summary>
        public static bool IsElementTermLinkable(ObjectType? objectType)
        {
            // Only the kinds in typesStoredInColumnsTable count; a null kind gives false.
            return objectType.HasValue && typesStoredInColumnsTable.Contains(objectType.Value);
        }

        /// <summary>
        /// Repository table that keeps objects of the kind: "tables", "procedures", "reports" or
        /// "columns"; null for kinds kept elsewhere.
        /// </summary>
        public static string TypeTableName(ObjectType? objectType)
        {
            if (!objectType.HasValue)
            {
                return null;
            }
            // The arrays are checked in the order tables, procedures, reports, columns, so a kind
            // listed in more than one array gets the first matching name. The report kinds of
            // reportTypesStoredInTablesTable give "tables".
            if (typesStoredInTablesTable.Contains(objectType.Value))
            {
                return "tables";
            }
            if (typesStoredInProceduresTable.Contains(objectType.Value))
            {
                return "procedures";
            }
            if (typesStoredInReportsTable.Contains(objectType.Value))
            {
                return "reports";
            }
            if (typesStoredInColumnsTable.Contains(objectType.Value))
            {
                return "columns";
            }
            // Kinds outside all four arrays, such as Lookup, Folder or Area, give null, and so
            // does a null kind.
            return null;
        }

        /// <summary>
        /// These getters return the arrays themselves, in their listed order.
        /// </summary>
        public static IEnumerable<ObjectType> GetTypesStoredInTablesTable() => typesStoredInTablesTable;

        public static IEnumerable<ObjectType> GetTypesStoredInProceduresTable() => typesStoredInProceduresTable;

        public static IEnumerable<ObjectType> GetTypesStoredInReportsTable() => typesStoredInReportsTable;

        public static IEnumerable<ObjectType> GetTypesStoredInColumnsTable() => typesStoredInColumnsTable;

        /// <summary>
        /// The order of this sequence is the order in which the tree shows its folders, so
        /// reordering the array reorders the tree.
        /// </summary>
        public static IEnumerable<ObjectType> GetTreeFoldersInOrder() => treeFoldersInOrder;

        /// <summary>
        /// Codes of the tables-table kinds as a SQL list: 'TABLE','VIEW',...
        /// </summary>
        public static string GetListOfTypesStoredInTablesTable() => ToSqlList(typesStoredInTablesTable);

        /// <summary>
        /// The list holds the table-kind codes plus 'SYNONYM' and 'SEQUENCE', the extra kinds a
        /// dependency can point at.
        /// </summary>
        public static string GetListOfTypesStoredInTablesTableWithDependencySupport()
            => ToSqlList(typesStoredInTablesTable.Concat(dependencySupportTypes));

        public static string GetListOfTypesStoredInProceduresTable() => ToSqlList(typesStoredInProceduresTable);

        /// <summary>
        /// Synonym is already in the procedures array, and the Distinct in ToSqlList stops its code
        /// from appearing twice, so only 'SEQUENCE' is new here.
        /// </summary>
        public static string GetListOfTypesStoredInProceduresTableWithDependencySupport()
            => ToSqlList(typesStoredInProceduresTable.Concat(dependencySupportTypes));

        public static string GetListOfTypesStoredInReportsTable() => ToSqlList(typesStoredInReportsTable);

        /// <summary>
        /// Lists the fourteen kinds of reportTypesStoredInTablesTable. Each of them also appears in
        /// the tables-table list.
        /// </summary>
        public static string GetListOfReportTypesStoredInTablesTable() => ToSqlList(reportTypesStoredInTablesTable);

        private static string ToSqlList(IEnumerable<ObjectType> types)
        {
            // Each code is wrapped in single quotes and the codes are joined with commas and no
            // spaces: Table and View give 'TABLE','VIEW'. Distinct runs on the quoted codes, so a
            // repeated kind appears once, and an empty input gives an empty string.
            return string.Join(",", types.Select(type => "'" + TypeToString(type) + "'").Distinct());
        }

        /// <summary>
        /// Splits a member name into the words used by the display names.
        /// </summary>
        private static string[] SplitWords(string name)
        {
            var words = new List<string>();
            var word = new StringBuilder();
            for (int i = 0; i < name.Length; i++)
            {
                char c = name[i];
                // An underscore only ends the current word and is dropped. Repeated or trailing
                // underscores add no empty words because the flush needs a non-empty word.
                if (c == '_')
                {
                    if (word.Length > 0)
                    {
                        words.Add(word.ToString());
                        word.Clear();
                    }
                    continue;
                }
                // A capital starts a new word after a lower-case letter ("GlossaryTerm"), or when
                // it ends a run of capitals and a lower-case letter follows ("ADFDataset" → "ADF",
                // "Dataset"). The non-empty check also means name[i - 1] is never read at position
                // zero. Unlike TypeToString, a capital after a digit and before a lower-case
                // letter does not split here, since this test requires a capital before it.
                if (word.Length > 0 && char.IsUpper(c)
                    && (char.IsLower(name[i - 1]) || (i + 1 < name.Length && char.IsLower(name[i + 1]) && char.IsUpper(name[i - 1]))))
                {
                    words.Add(word.ToString());
                    word.Clear();
                }
                word.Append(c);
            }
            // The last word has no boundary after it, so it is flushed here.
            if (word.Length > 0)
            {
                words.Add(word.ToString());
            }
            return words.ToArray();
        }

        /// <summary>
        /// Pluralizes a display name by a few English spelling rules that look only at the end of
        /// the text.
        /// </summary>
        private static string Pluralize(string text)
        {
            // A "y" after a consonant becomes "ies" ("Glossary" → "Glossaries"), while "Key" just
            // takes "s". The test only matches lower-case "y" and lower-case vowels, so an
            // all-capital word ending in "Y" takes a plain "s".
            if (text.EndsWith("y", StringComparison.Ordinal) && text.Length > 1 && "aeiou".IndexOf(text[text.Length - 2]) < 0)
            {
                return text.Substring(0, text.Length - 1) + "ies";
            }
            // Endings "s" (either case), "x", "ch" and "sh" take "es": "Index" → "Indexes" and
            // "Process" → "Processes".
            if (text.EndsWith("s", StringComparison.OrdinalIgnoreCase) || text.EndsWith("x", StringComparison.Ordinal)
                || text.EndsWith("ch", StringComparison.Ordinal) || text.EndsWith("sh", StringComparison.Ordinal))
            {
                return text + "es";
            }
            // Everything else takes "s", acronyms included: "DB" → "DBs" and "ODBC" → "ODBCs".
            return text + "s";
        }
    }
}
