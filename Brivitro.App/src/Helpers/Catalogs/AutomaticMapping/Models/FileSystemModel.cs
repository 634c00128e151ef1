/*
 * Describes two imported catalog types from the "file_system" service, "fs_path" and "hdfs_path",
 * as CatalogModel entries. Each entry is paired with the list of external attribute names it
 * carries and with an object type. GetModel builds the list and takes each type's attribute list
 * from a private static property. MainObjectTypeCode repeats the ExternalName of the first entry.
 * Every property here is expression-bodied, so each read builds new objects, no state is kept
 * between calls, and callers need no particular call order.
 */
using System.Collections.Generic;
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.Model.Data.Catalogs;
using Brivitro.App.Tools;
using Brivitro.Import.Models.Catalogs;
using static Brivitro.Model.Enums.CatalogAttributeOrigin;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Helpers.Catalogs.AutomaticMapping.Models
{
    //file_system - fs_path, hdfs_path
    class FileSystemModel : ICatalogServiceModel
    {
        /// <summary>
        /// This string is currently equal to the ExternalName of the first entry built in GetModel.
        /// Renaming either one leaves the two out of step unless both are changed together.
        /// </summary>
        public string MainObjectTypeCode => "fs_path";

        /// <summary>
        /// Builds a fresh list on every call. The list holds two CatalogModel objects with newly
        /// built attribute lists, because FsPathAttributes and HdfsPathAttributes are computed
        /// properties rather than stored fields. A caller may add to, remove from or edit the
        /// returned list and its attribute lists without changing what the next call returns. Both
        /// entries share ExternalServiceType "file_system" and IsImported true. They differ only in
        /// GUID, ExternalName, attribute list and ObjectTypeValue.
        /// </summary>
        public List<CatalogModel> GetModel()
        {
            // The target-typed new() takes its type, List<CatalogModel>, from the return type. The
            // order of the initializers is the order callers see: "fs_path" at index 0 and
            // "hdfs_path" at index 1.
            return new()
            {
                new CatalogModel()
                {
                    // Each GUID literal is set on the same object as the ExternalName below it, so
                    // keep a GUID and its name together when moving or copying an entry. "fs_path"
                    // is given ObjectType.FileSystemFolder and "hdfs_path" is given
                    // ObjectType.FileSystemFile.
                    ExternalTypeGuid = "d5c8bfaf-d80b-4af7-9447-d947279871e5",
                    ExternalName = "fs_path",
                    ExternalServiceType = "file_system",
                    IsImported = true,
                    AttributesMapping = FsPathAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.FileSystemFolder
                },
                new CatalogModel()
                {
                    ExternalTypeGuid = "21d10852-39c8-41ad-b01f-89149b1b9ad6",
                    ExternalName = "hdfs_path",
                    ExternalServiceType = "file_system",
                    IsImported = true,
                    AttributesMapping = HdfsPathAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.FileSystemFile
                }
            };
        }

        /// <summary>
        /// Lists the 15 attribute names for "fs_path", from "path" through "replicatedTo". As an
        /// expression-bodied property it returns a new list of new CatalogAttributesModel objects
        /// on every read. A change made through one CatalogModel's AttributesMapping therefore
        /// never reaches another CatalogModel, or a later GetModel result.
        /// </summary>
        private static List<CatalogAttributesModel> FsPathAttributes => new()
        {
            new CatalogAttributesModel()
            {
                // Every entry in this file leaves BrivitroField as "" and uses
                // CatalogAttributeOriginEnum.Model as its origin. Only ExternalAttribute differs
                // between entries. The names must match the external service's attribute names
                // exactly, including case, for example "createTime".
                ExternalAttribute = "path",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Model
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "createTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Model
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "modifiedTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Model
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "isFile",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Model
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "isSymlink",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Model
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "fileSize",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Model
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "group",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Model
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "posixPermissions",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Model
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Model
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Model
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Model
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Model
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Model
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Model
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Model
            }
        };

        /// <summary>
        /// Lists 19 attribute names for "hdfs_path": four names that appear only here, followed by
        /// the same 15 names as FsPathAttributes in the same order. The shared names are written
        /// out again rather than taken from FsPathAttributes. Adding, removing or renaming a common
        /// attribute therefore means editing both lists, or the two types will stop matching.
        /// </summary>
        private static List<CatalogAttributesModel> HdfsPathAttributes => new()
        {
            new CatalogAttributesModel()
            {
                // These first four entries, clusterName, numberOfReplicas, extendedAttributes and
                // nameServiceId, are the only ones not also found in FsPathAttributes. From "path"
                // onward the list repeats FsPathAttributes entry for entry, so 4 + 15 gives the 19
                // total.
                ExternalAttribute = "clusterName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Model
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "numberOfReplicas",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Model
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "extendedAttributes",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Model
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "nameServiceId",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Model
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "path",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Model
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "createTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Model
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "modifiedTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Model
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "isFile",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Model
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "isSymlink",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Model
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "fileSize",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Model
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "group",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Model
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "posixPermissions",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Model
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Model
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Model
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Model
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Model
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Model
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Model
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Model
            }
        };
    }
}
