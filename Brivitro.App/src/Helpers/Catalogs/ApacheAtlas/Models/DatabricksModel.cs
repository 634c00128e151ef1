/*
 * Holds a fixed catalogue of eleven external entity types, each tied to an ExternalName, an
 * ExternalTypeGuid string, an internal object type and a list of external attribute names.
 * GetModel builds the entries, and each entry takes its attribute list from one of the private
 * static properties below, which call the Attribute helper once per name. Every member is
 * expression-bodied, so each read builds its lists again. Nothing is cached, no state is kept on
 * the instance, and calls can come in any order.
 */
using Brivitro.Import.Models.Catalogs;
using Brivitro.App.Helpers.Catalogs.Interfaces;
using static Brivitro.Model.Enums.CatalogAttributeOrigin;
using Brivitro.Model.Data.Catalogs;
using System.Collections.Generic;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models
{
    /// <summary>
    /// Implements ICatalogServiceModel with two members that read only literals and static
    /// properties, so every instance of this class returns equal content.
    /// </summary>
    internal class DatabricksModel : ICatalogServiceModel
    {
        /// <summary>
        /// Returns the same empty string on every read and builds nothing. It is computed apart
        /// from GetModel, so editing the entries below has no effect on it.
        /// </summary>
        public string MainObjectTypeCode => string.Empty;

        /// <summary>
        /// Builds a new eleven-entry list on each call, and reading each AttributesMapping property
        /// along the way also builds new attribute lists, so callers may change what they get
        /// without touching later results. All eleven entries share the same ExternalServiceType
        /// literal and IsImported set to true. Only the object type varies: SPARK_CLUSTER for the
        /// workspace and runnable entries, SUBPROGRAM for the spark submit and python wheel tasks,
        /// and Package for the other seven. For example, the databricks_job entry maps to Package
        /// with ten attributes.
        /// </summary>
        public List<CatalogModel> GetModel() =>
            [
                new CatalogModel
                {
                    // Each entry carries its own GUID literal, and no two of the eleven are the
                    // same. The value is kept as a plain string and is not parsed or checked here,
                    // so a typo in one would only show wherever it is later matched.
                    ExternalTypeGuid = "f3301b03-116d-1459-1437-ad2eca680fe8",
                    ExternalName = "databricks_workspace",
                    ExternalServiceType = "Databricks",
                    IsImported = true,
                    AttributesMapping = DatabricksWorkspaceattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.SPARK_CLUSTER
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "b8c3c829-38a5-de1d-7ed4-b7ac7e73883b",
                    ExternalName = "databricks_job",
                    ExternalServiceType = "Databricks",
                    IsImported = true,
                    AttributesMapping = DatabricksJobattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Package
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "2ebb791d-4617-f8ef-1b37-c7958dfbf646",
                    ExternalName = "databricks_process",
                    ExternalServiceType = "Databricks",
                    IsImported = true,
                    AttributesMapping = DatabricksProcessattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Package
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "73292b39-3612-9c86-fe9e-f39e874e9373",
                    ExternalName = "databricks_runnable",
                    ExternalServiceType = "Databricks",
                    IsImported = true,
                    AttributesMapping = DatabricksRunnableattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.SPARK_CLUSTER
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "7aab2352-3cba-1678-ffba-c91879efd20a",
                    ExternalName = "databricks_python_task",
                    ExternalServiceType = "Databricks",
                    IsImported = true,
                    AttributesMapping = DatabricksPythonTaskattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Package
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "6041a47e-51a3-474c-1c78-c28154abf189",
                    ExternalName = "databricks_notebook",
                    ExternalServiceType = "Databricks",
                    IsImported = true,
                    AttributesMapping = DatabricksNotebookattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Package
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "c3e1ea34-04be-2e3d-a7d3-77947aed0b22",
                    ExternalName = "databricks_job_task",
                    ExternalServiceType = "Databricks",
                    IsImported = true,
                    AttributesMapping = DatabricksJobTaskattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Package
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "22bd671e-4001-faab-a91d-4f98a0753806",
                    ExternalName = "databricks_spark_submit_task",
                    ExternalServiceType = "Databricks",
                    IsImported = true,
                    AttributesMapping = DatabricksSparkSubmitTaskattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.SUBPROGRAM
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "da3080d1-732a-8cbf-665c-d0cf1fb2e60a",
                    ExternalName = "databricks_notebook_task",
                    ExternalServiceType = "Databricks",
                    IsImported = true,
                    AttributesMapping = DatabricksNotebookTaskattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Package
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "b6e8c515-ea57-4427-396b-47e73f428f4b",
                    ExternalName = "databricks_python_wheel_task",
                    ExternalServiceType = "Databricks",
                    IsImported = true,
                    AttributesMapping = DatabricksPythonWheelTaskattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.SUBPROGRAM
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "ae92e8cd-d622-63a2-0aa9-9b54c63f3237",
                    ExternalName = "databricks_spark_jar_task",
                    ExternalServiceType = "Databricks",
                    IsImported = true,
                    AttributesMapping = DatabricksSparkJarTaskattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Package
                }
            ];

        /// <summary>
        /// Every attribute is created with an empty BrivitroField and the Default origin. Each call
        /// returns a new instance, so entries in different lists never share an object, and a
        /// change made to one mapping does not reach any other.
        /// </summary>
        private static CatalogAttributesModel Attribute(string externalAttribute) =>
            new CatalogAttributesModel
            {
                ExternalAttribute = externalAttribute,
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            };

        /// <summary>
        /// Lists the eight names found in every attribute list in this class: description,
        /// displayName, name, owner, qualifiedName, replicatedFrom, replicatedTo and
        /// userDescription. The other lists add names to this base, and all are kept in
        /// alphabetical order with no name repeated. Since the property is expression-bodied, each
        /// read returns a new list.
        /// </summary>
        private static List<CatalogAttributesModel> DatabricksWorkspaceattributes =>
            [
                Attribute("description"),
                Attribute("displayName"),
                Attribute("name"),
                Attribute("owner"),
                Attribute("qualifiedName"),
                Attribute("replicatedFrom"),
                Attribute("replicatedTo"),
                Attribute("userDescription")
            ];

        /// <summary>
        /// Adds creatorUsersName and jobId to the eight base names, for ten in total. This list has
        /// jobId but none of the run fields such as errorMessage, inputs, outputs or status.
        /// </summary>
        private static List<CatalogAttributesModel> DatabricksJobattributes =>
            [
                Attribute("creatorUsersName"),
                Attribute("description"),
                Attribute("displayName"),
                Attribute("jobId"),
                Attribute("name"),
                Attribute("owner"),
                Attribute("qualifiedName"),
                Attribute("replicatedFrom"),
                Attribute("replicatedTo"),
                Attribute("userDescription")
            ];

        /// <summary>
        /// Adds columnMapping, errorMessage, inputs, outputs, sparkPlan and status to the base,
        /// giving fourteen names. columnMapping and sparkPlan appear in no other list in this
        /// class.
        /// </summary>
        private static List<CatalogAttributesModel> DatabricksProcessattributes =>
            [
                Attribute("columnMapping"),
                Attribute("description"),
                Attribute("displayName"),
                Attribute("errorMessage"),
                Attribute("inputs"),
                Attribute("name"),
                Attribute("outputs"),
                Attribute("owner"),
                Attribute("qualifiedName"),
                Attribute("replicatedFrom"),
                Attribute("replicatedTo"),
                Attribute("sparkPlan"),
                Attribute("status"),
                Attribute("userDescription")
            ];

        /// <summary>
        /// Adds errorMessage, inputs, outputs and status to the base, giving twelve names. This is
        /// the Process list without columnMapping and sparkPlan, and the JobTask and Notebook lists
        /// build on it.
        /// </summary>
        private static List<CatalogAttributesModel> DatabricksRunnableattributes =>
            [
                Attribute("description"),
                Attribute("displayName"),
                Attribute("errorMessage"),
                Attribute("inputs"),
                Attribute("name"),
                Attribute("outputs"),
                Attribute("owner"),
                Attribute("qualifiedName"),
                Attribute("replicatedFrom"),
                Attribute("replicatedTo"),
                Attribute("status"),
                Attribute("userDescription")
            ];

        /// <summary>
        /// Has the fifteen JobTask names plus parameters and pythonFile, giving seventeen.
        /// pythonFile appears only in this list.
        /// </summary>
        private static List<CatalogAttributesModel> DatabricksPythonTaskattributes =>
            [
                Attribute("clusterId"),
                Attribute("description"),
                Attribute("displayName"),
                Attribute("errorMessage"),
                Attribute("inputs"),
                Attribute("jobId"),
                Attribute("name"),
                Attribute("outputs"),
                Attribute("owner"),
                Attribute("parameters"),
                Attribute("pythonFile"),
                Attribute("qualifiedName"),
                Attribute("replicatedFrom"),
                Attribute("replicatedTo"),
                Attribute("sparkVersion"),
                Attribute("status"),
                Attribute("userDescription")
            ];

        /// <summary>
        /// Has the twelve Runnable names plus clusterName, sparkVersion and user, giving fifteen.
        /// Unlike the task lists, it uses clusterName rather than clusterId and has no jobId. user
        /// and userDescription are separate entries.
        /// </summary>
        private static List<CatalogAttributesModel> DatabricksNotebookattributes =>
            [
                Attribute("clusterName"),
                Attribute("description"),
                Attribute("displayName"),
                Attribute("errorMessage"),
                Attribute("inputs"),
                Attribute("name"),
                Attribute("outputs"),
                Attribute("owner"),
                Attribute("qualifiedName"),
                Attribute("replicatedFrom"),
                Attribute("replicatedTo"),
                Attribute("sparkVersion"),
                Attribute("status"),
                Attribute("user"),
                Attribute("userDescription")
            ];

        /// <summary>
        /// Has the twelve Runnable names plus clusterId, jobId and sparkVersion, giving fifteen.
        /// The five lists that follow and PythonTask each contain all of these names and add their
        /// own extra ones.
        /// </summary>
        private static List<CatalogAttributesModel> DatabricksJobTaskattributes =>
            [
                Attribute("clusterId"),
                Attribute("description"),
                Attribute("displayName"),
                Attribute("errorMessage"),
                Attribute("inputs"),
                Attribute("jobId"),
                Attribute("name"),
                Attribute("outputs"),
                Attribute("owner"),
                Attribute("qualifiedName"),
                Attribute("replicatedFrom"),
                Attribute("replicatedTo"),
                Attribute("sparkVersion"),
                Attribute("status"),
                Attribute("userDescription")
            ];

        /// <summary>
        /// Has the fifteen JobTask names plus parameters, giving sixteen. It matches the PythonTask
        /// list except that it has no pythonFile.
        /// </summary>
        private static List<CatalogAttributesModel> DatabricksSparkSubmitTaskattributes =>
            [
                Attribute("clusterId"),
                Attribute("description"),
                Attribute("displayName"),
                Attribute("errorMessage"),
                Attribute("inputs"),
                Attribute("jobId"),
                Attribute("name"),
                Attribute("outputs"),
                Attribute("owner"),
                Attribute("parameters"),
                Attribute("qualifiedName"),
                Attribute("replicatedFrom"),
                Attribute("replicatedTo"),
                Attribute("sparkVersion"),
                Attribute("status"),
                Attribute("userDescription")
            ];

        /// <summary>
        /// Has the fifteen JobTask names plus baseParameters and notebookPath, giving seventeen. It
        /// carries baseParameters instead of the parameters name that the other task lists use.
        /// </summary>
        private static List<CatalogAttributesModel> DatabricksNotebookTaskattributes =>
            [
                Attribute("baseParameters"),
                Attribute("clusterId"),
                Attribute("description"),
                Attribute("displayName"),
                Attribute("errorMessage"),
                Attribute("inputs"),
                Attribute("jobId"),
                Attribute("name"),
                Attribute("notebookPath"),
                Attribute("outputs"),
                Attribute("owner"),
                Attribute("qualifiedName"),
                Attribute("replicatedFrom"),
                Attribute("replicatedTo"),
                Attribute("sparkVersion"),
                Attribute("status"),
                Attribute("userDescription")
            ];

        /// <summary>
        /// Has the fifteen JobTask names plus entryPoint, packageName, parameters and wheel, giving
        /// nineteen, which ties with SparkJar for the longest list. Alphabetical order puts wheel
        /// last, after userDescription.
        /// </summary>
        private static List<CatalogAttributesModel> DatabricksPythonWheelTaskattributes =>
            [
                Attribute("clusterId"),
                Attribute("description"),
                Attribute("displayName"),
                Attribute("entryPoint"),
                Attribute("errorMessage"),
                Attribute("inputs"),
                Attribute("jobId"),
                Attribute("name"),
                Attribute("outputs"),
                Attribute("owner"),
                Attribute("packageName"),
                Attribute("parameters"),
                Attribute("qualifiedName"),
                Attribute("replicatedFrom"),
                Attribute("replicatedTo"),
                Attribute("sparkVersion"),
                Attribute("status"),
                Attribute("userDescription"),
                Attribute("wheel")
            ];

        /// <summary>
        /// Has the fifteen JobTask names plus jar, jarUri, mainClassName and parameters, giving
        /// nineteen. In alphabetical order jar comes before jarUri, and both come before jobId.
        /// </summary>
        private static List<CatalogAttributesModel> DatabricksSparkJarTaskattributes =>
            [
                Attribute("clusterId"),
                Attribute("description"),
                Attribute("displayName"),
                Attribute("errorMessage"),
                Attribute("inputs"),
                Attribute("jar"),
                Attribute("jarUri"),
                Attribute("jobId"),
                Attribute("mainClassName"),
                Attribute("name"),
                Attribute("outputs"),
                Attribute("owner"),
                Attribute("parameters"),
                Attribute("qualifiedName"),
                Attribute("replicatedFrom"),
                Attribute("replicatedTo"),
                Attribute("sparkVersion"),
                Attribute("status"),
                Attribute("userDescription")
            ];
    }
}
