/*
 * Declares six external machine-learning entity types under the service type "ml", each identified
 * by a fixed type GUID and name. For each type it lists the external attribute names to carry over
 * and the local ObjectType the entity becomes. GetModel assembles the six CatalogModel records,
 * and each record takes its attribute list from one of the private static properties further down.
 * The class holds no state, so calls can come in any order and as often as needed. Every read of
 * an attribute property builds a fresh list.
 */
using System.Collections.Generic;
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.Model.Data.Catalogs;
using Brivitro.Model.Enums;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;
using CatalogAttributeOriginEnum = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models
{
    /// <summary>
    /// Implements ICatalogServiceModel with fixed data only. It has no fields, constructor or
    /// dependencies, so a plain new MlModel() is ready to use at once. Being internal, it is
    /// reachable only from its own assembly. To add a seventh entity type, add one CatalogModel
    /// entry in GetModel. If that type needs its own attributes, also add one private list property
    /// following the same pattern as those below.
    /// </summary>
    internal class MlModel : ICatalogServiceModel
    {
        /// <summary>
        /// Always returns string.Empty. The value is fixed and does not depend on which entries
        /// GetModel builds or which ObjectType values those entries carry, so changing the entries
        /// below leaves it as it is.
        /// </summary>
        public string MainObjectTypeCode => string.Empty;
        
        /// <summary>
        /// Builds a new list on every call, so each caller gets its own copy and may add, remove or
        /// edit entries without affecting later calls. Each AttributesMapping reads an
        /// expression-bodied property, which also allocates a new list of new
        /// CatalogAttributesModel objects. As a result, no attribute object is shared between two
        /// entries or between two calls. The result always holds exactly six entries, in the order
        /// written here, and nothing in this method sorts, filters or deduplicates them.
        /// </summary>
        public List<Brivitro.Import.Models.Catalogs.CatalogModel> GetModel()
        {
            // ObjectTypeValue is not unique across entries: ml_model_build and ml_project both map
            // to ObjectType.MlModel. To tell those two apart, use ExternalTypeGuid or
            // ExternalName, not the object type. The other four map one to one: the project create
            // process to Procedure, the train/build process to MlPipeline, the deploy process to
            // Function and the deployment to MlModelEndpoint. Every entry sets IsImported to true
            // and uses the same ExternalServiceType string.
            return new List<Brivitro.Import.Models.Catalogs.CatalogModel>
            {
                new Brivitro.Import.Models.Catalogs.CatalogModel()
                {
                    // The type GUID is an opaque fixed string, and each of the six entries has a
                    // different one, so a new entry needs its own. ExternalName pairs with it by
                    // hand. AttributesMapping points to the list property whose name matches the
                    // external name, but nothing checks that pairing. Swapping two properties here
                    // would still compile and would attach the wrong attribute set to an entity
                    // type, with no error at build time or when the list is read.
                    ExternalTypeGuid = "f67ad46e-2973-a32e-a007-34964d3b3691",
                    ExternalName = "ml_project_create_process",
                    ExternalServiceType = "ml",
                    IsImported = true,
                    AttributesMapping = MlProjectCreateProcessattributes,
                    ObjectTypeValue = ObjectType.Procedure
                },
                new Brivitro.Import.Models.Catalogs.CatalogModel()
                {
                    ExternalTypeGuid = "93089542-745d-a6ea-ca6f-ad463ccb894d",
                    ExternalName = "ml_model_build",
                    ExternalServiceType = "ml",
                    IsImported = true,
                    AttributesMapping = MlModelBuildattributes,
                    ObjectTypeValue = ObjectType.MlModel
                },
                new Brivitro.Import.Models.Catalogs.CatalogModel()
                {
                    ExternalTypeGuid = "551766a4-0179-3de0-ced7-f98a062f4fe1",
                    ExternalName = "ml_project",
                    ExternalServiceType = "ml",
                    IsImported = true,
                    AttributesMapping = MlProjectattributes,
                    ObjectTypeValue = ObjectType.MlModel
                },
                new Brivitro.Import.Models.Catalogs.CatalogModel()
                {
                    ExternalTypeGuid = "3ec36f62-fe4e-20fd-e172-66d06546f40a",
                    ExternalName = "ml_model_train_build_process",
                    ExternalServiceType = "ml",
                    IsImported = true,
                    AttributesMapping = MlModelTrainBuildProcessattributes,
                    ObjectTypeValue = ObjectType.MlPipeline
                },
                new Brivitro.Import.Models.Catalogs.CatalogModel()
                {
                    ExternalTypeGuid = "9f2e41d2-b844-411b-67f6-cc99da33d342",
                    ExternalName = "ml_model_deploy_process",
                    ExternalServiceType = "ml",
                    IsImported = true,
                    AttributesMapping = MlModelDeployProcessattributes,
                    ObjectTypeValue = ObjectType.Function
                },
                new Brivitro.Import.Models.Catalogs.CatalogModel()
                {
                    ExternalTypeGuid = "a6173353-d095-874e-abbe-028b133c4667",
                    ExternalName = "ml_model_deployment",
                    ExternalServiceType = "ml",
                    IsImported = true,
                    AttributesMapping = MlModelDeploymentattributes,
                    ObjectTypeValue = ObjectType.MlModelEndpoint
                }
            };
        }
        
        
        //MlProjectCreateProcessattributes Attribute columns         
        private static List<CatalogAttributesModel> MlProjectCreateProcessattributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // These 13 attributes, in the same alphabetical order, also make up the
                // train/build and deploy process lists. The three lists are separate copies, so a
                // change meant for every process type has to be made in all three. Every entry in
                // this file uses the Global origin and the same BrivitroField value.
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "errorMessage",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "inputs",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "outputs",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "status",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            }
        };
        //MlModelBuildattributes Attribute columns         
        private static List<CatalogAttributesModel> MlModelBuildattributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // At 18 entries, the build list is the largest. Eight names appear in every list
                // of this file: description, displayName, name, owner, qualifiedName,
                // replicatedFrom, replicatedTo and userDescription. On top of those, this list
                // adds createTime, the three default resource fields, exampleRequest and
                // exampleResponse, imageHash and imageTag, metadata and version. It has none of
                // the process fields: status, errorMessage, inputs, outputs and userName. Entries
                // stay alphabetical: for example, defaultMemoryMb sits before description because
                // "def" sorts before "des".
                ExternalAttribute = "createTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "defaultCpuMillicores",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "defaultGpus",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "defaultMemoryMb",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "exampleRequest",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "exampleResponse",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "imageHash",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "imageTag",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "metadata",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "version",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            }
        };
        //MlProjectattributes Attribute columns         
        private static List<CatalogAttributesModel> MlProjectattributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // At 11 entries, the project list is the smallest: the eight common names plus
                // createTime, metadata and modifiedTime. It is the only list in this file with
                // modifiedTime. ml_project shares ObjectType.MlModel with ml_model_build, yet the
                // two bring different attribute sets. Ten names overlap, namely all of these
                // except modifiedTime. The build list adds eight more that this one lacks. Adding
                // a name here therefore does not add it to the build type, or the other way round.
                ExternalAttribute = "createTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "metadata",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "modifiedTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            }
        };
        //MlModelTrainBuildProcessattributes Attribute columns         
        private static List<CatalogAttributesModel> MlModelTrainBuildProcessattributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // Train/build process entities map to MlPipeline. Five names lift this list above
                // the eight common ones: errorMessage, inputs, outputs, status and userName. Of
                // those, errorMessage, inputs, outputs and userName appear only in the three
                // process lists. status appears here and also in the deployment list. A quick
                // check that the process lists are still aligned is that each has 13 entries with
                // the same names in the same alphabetical sequence.
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "errorMessage",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "inputs",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "outputs",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "status",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            }
        };
        //MlModelDeployProcessattributes Attribute columns         
        private static List<CatalogAttributesModel> MlModelDeployProcessattributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // Deploy process entities map to ObjectType.Function, while the create process
                // maps to Procedure and the train/build process to MlPipeline. The attribute names
                // are the same 13 in all three process lists, so the three entity types differ
                // here only in GUID, name and object type, not in the attributes they import.
                // Alphabetical placement still holds: errorMessage comes after displayName because
                // "e" sorts after "d", and before inputs because "e" sorts before "i".
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "errorMessage",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "inputs",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "outputs",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "status",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            }
        };
        //MlModelDeploymentattributes Attribute columns         
        private static List<CatalogAttributesModel> MlModelDeploymentattributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // The deployment list has 17 entries: the eight common names plus cpuMillicores,
                // createTime, deployedTime, gpus, memoryMb, metadata, modelEndpointURL, replicas
                // and status. Its resource names are cpuMillicores, gpus and memoryMb, while the
                // build list uses defaultCpuMillicores, defaultGpus and defaultMemoryMb. These are
                // distinct external names, so each one only matches on its own entity type.
                // Alphabetical order is traced letter by letter. For example, replicas precedes
                // replicatedFrom because after the shared "replica" the next letters are "s" and
                // "t", and "s" sorts first.
                ExternalAttribute = "cpuMillicores",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "createTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "deployedTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "gpus",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "memoryMb",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "metadata",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "modelEndpointURL",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicas",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "status",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Global
            }
        };
    }
}
