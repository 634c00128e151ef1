/*
 * Supplies a fixed catalog description for the "ml" external service, with no input and no stored
 * state. GetModel builds six CatalogModel entries. Each entry pairs an external type name and
 * identifier with an object type in the tool and a list of attributes to import. Each attribute
 * list comes from its own private static property, which builds a new list on every read, so no
 * call order is needed and nothing is cached between calls. Every attribute across all six lists
 * is marked Standarized and has an empty BrivitroField.
 */
using System.Collections.Generic;
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.Import.Models.Catalogs;
using static Brivitro.Model.Enums.CatalogAttributeOrigin;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Helpers.Catalogs.AutomaticMapping.Models;

/// <summary>
/// Has no fields and reads nothing from outside, so every instance returns the same content and any
/// instance can stand in for another.
/// </summary>
internal class MlModel : ICatalogServiceModel
{
    /// <summary>
    /// Returns an empty string, never null, on every read, so this service names no main object
    /// type code; any code that reads it gets a value that compares equal to string.Empty.
    /// </summary>
    public string MainObjectTypeCode => string.Empty;
    /// <summary>
    /// Builds the entries in a fixed order: deployment, project, train-build process,
    /// project-create process, deploy process, build. All six share ExternalServiceType "ml" and
    /// IsImported true. They differ in ExternalName, ExternalTypeGuid, ObjectTypeValue and
    /// AttributesMapping. Two entries, ml_project and ml_model_build, both map to APIMLModel, so
    /// ObjectTypeValue alone does not pick out one entry. ExternalName and ExternalTypeGuid are
    /// distinct in each of the six, so either one can tell them apart.
    /// </summary>
    public List<CatalogModel> GetModel()
    {
        // The collection expression creates a new List<CatalogModel> on each call. Each
        // AttributesMapping read here also yields a new list. A caller that adds, removes or edits
        // entries or attributes therefore changes only its own result, and the next call starts
        // again from the literals below.
        return [
            new CatalogModel
            {
                // The identifier is kept as a literal string, not parsed or checked here; each
                // entry carries its own value. ml_project_create_process, further down, is the
                // only entry mapped to the generic ObjectType.Api rather than a model-specific
                // value such as APIModelDeployment or APIModelDeployProcess.
                ExternalTypeGuid = "17eb502e-3751-46c9-8556-1e5f6ef2049d",
                ExternalName = "ml_model_deployment",
                ExternalServiceType = "ml",
                IsImported = true,
                AttributesMapping = MlModelDeploymentAttributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.APIModelDeployment
            },
            new CatalogModel
            {
                ExternalTypeGuid = "710df86c-3ec1-4389-ac93-255e62b0e276",
                ExternalName = "ml_project",
                ExternalServiceType = "ml",
                IsImported = true,
                AttributesMapping = MlProjectAttributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.APIMLModel
            },
            new CatalogModel
            {
                ExternalTypeGuid = "55de4e29-7b3e-40db-a586-e87308e8fddb",
                ExternalName = "ml_model_train_build_process",
                ExternalServiceType = "ml",
                IsImported = true,
                AttributesMapping = MlModelTrainBuildProcessAttributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.APIModelTrainBuildProcesses
            },
            new CatalogModel
            {
                ExternalTypeGuid = "4dd88bcc-647c-469c-8813-7ee91017ab8c",
                ExternalName = "ml_project_create_process",
                ExternalServiceType = "ml",
                IsImported = true,
                AttributesMapping = MlProjectCreateProcessAttributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Api
            },
            new CatalogModel
            {
                ExternalTypeGuid = "3cc5147a-c1e5-4c22-be09-d924b6d1231d",
                ExternalName = "ml_model_deploy_process",
                ExternalServiceType = "ml",
                IsImported = true,
                AttributesMapping = MlModelDeployProcessAttributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.APIModelDeployProcess
            },
            new CatalogModel
            {
                ExternalTypeGuid = "bab09851-c01d-41db-9a8f-a2a192bf4943",
                ExternalName = "ml_model_build",
                ExternalServiceType = "ml",
                IsImported = true,
                AttributesMapping = MlModelBuildAttributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.APIMLModel
            }
        ];
    }

    /// <summary>
    /// These properties are expression-bodied, so every read returns a fresh list. Because GetModel
    /// reads each one once per call, no list instance is ever shared between CatalogModel entries
    /// or between calls. Each entry leaves BrivitroField empty and marks AttributeOrigin as
    /// Standarized. The list therefore names external attributes to import without tying any of
    /// them to a specific field in the tool. The deployment list is the only one that carries
    /// runtime sizing (cpuMillicores, memoryMb, gpus, replicas) and modelEndpointURL. Every list
    /// ends with the same six common attributes: description, owner, displayName, userDescription,
    /// qualifiedName, replicatedFrom and replicatedTo, which makes seven including replicatedTo.
    /// </summary>
    private static List<Model.Data.Catalogs.CatalogAttributesModel> MlModelDeploymentAttributes =>
    [
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "createTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "deployedTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "metadata", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "modelEndpointURL", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "status", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "cpuMillicores", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "memoryMb", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "gpus", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "replicas", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized }
    ];

    /// <summary>
    /// Holds ten attributes: metadata, createTime and modifiedTime, followed by the seven common
    /// names. It is the only list with modifiedTime. It feeds the ml_project entry. That entry maps
    /// to APIMLModel just as ml_model_build does, yet this list and MlModelBuildAttributes share
    /// only metadata, createTime and the seven common names. The two entries therefore import
    /// different attribute sets for the same object type.
    /// </summary>
    private static List<Model.Data.Catalogs.CatalogAttributesModel> MlProjectAttributes =>
    [
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "metadata", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "createTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "modifiedTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized }
    ];

    /// <summary>
    /// Holds ten attributes: userName, inputs and outputs, then the seven common names. The same
    /// ten names in the same order appear in MlProjectCreateProcessAttributes and
    /// MlModelDeployProcessAttributes. The three process entries therefore import identical
    /// attribute sets and differ only in their CatalogModel fields. Each is a separate property, so
    /// an attribute meant for every process type has to be added to all three lists.
    /// </summary>
    private static List<Model.Data.Catalogs.CatalogAttributesModel> MlModelTrainBuildProcessAttributes =>
    [
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "userName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "inputs", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "outputs", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized }
    ];

    /// <summary>
    /// Same content and order as the train-build process list, but a separate property. An edit
    /// here changes only the ml_project_create_process entry, whose object type is the generic Api
    /// value. The other two process entries keep their own lists.
    /// </summary>
    private static List<Model.Data.Catalogs.CatalogAttributesModel> MlProjectCreateProcessAttributes =>
    [
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "userName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "inputs", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "outputs", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized }
    ];

    /// <summary>
    /// Also matches the other two process lists name for name. It feeds ml_model_deploy_process,
    /// mapped to APIModelDeployProcess. It carries none of the deployment list's status, time or
    /// sizing attributes, only userName, inputs, outputs and the seven common names.
    /// </summary>
    private static List<Model.Data.Catalogs.CatalogAttributesModel> MlModelDeployProcessAttributes =>
    [
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "userName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "inputs", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "outputs", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized }
    ];

    /// <summary>
    /// Holds seventeen attributes, the longest list here. Before the seven common names it has
    /// version, metadata, three sizing fields, imageTag, imageHash, exampleRequest, exampleResponse
    /// and createTime. The sizing names carry a default prefix, such as defaultCpuMillicores
    /// against the deployment list's cpuMillicores. As ExternalAttribute strings they differ, so
    /// the build and deployment entries never share a sizing attribute name. This list has no
    /// replicas entry, which appears only in MlModelDeploymentAttributes.
    /// </summary>
    private static List<Model.Data.Catalogs.CatalogAttributesModel> MlModelBuildAttributes =>
    [
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "version", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "metadata", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "defaultCpuMillicores", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "defaultMemoryMb", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "defaultGpus", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "imageTag", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "imageHash", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "exampleRequest", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "exampleResponse", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "createTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized },
        new Model.Data.Catalogs.CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Standarized }
    ];
}
