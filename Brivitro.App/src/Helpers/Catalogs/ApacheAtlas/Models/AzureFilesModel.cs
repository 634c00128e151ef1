/*
 * Describes five Azure Files entity kinds for catalog import. Each kind is a CatalogModel that
 * ties an external type name and GUID to a local object type and to a list of catalog attribute
 * names. GetModel is the single entry point: it builds the five entries and fills each
 * AttributesMapping from a private static property of this class. Every one of those properties is
 * expression-bodied with new(), so each read builds a new list with new records, and two GetModel
 * calls share no list or attribute object. The class holds no state, so its members can be called
 * in any order and any number of times.
 */
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using Brivitro.Shared.Enums;
using Brivitro.App.Helpers.Catalogs;
using Brivitro.App.Helpers.Catalogs.Interfaces;
using System.Collections.Generic;
using CatalogAttributeOriginEnum = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models
{
    /// <summary>
    /// Meets ICatalogServiceModel through MainObjectTypeCode and GetModel. It has no access
    /// modifier, so it is internal to its assembly. The attribute properties below also have no
    /// modifier, so they are private to this class.
    /// </summary>
    class AzureFilesModel : ICatalogServiceModel
    {
        /// <summary>
        /// Expression-bodied, so it is evaluated again on each read, though it always yields the
        /// same literal; nothing else in this class reads it.
        /// </summary>
        public string MainObjectTypeCode => string.Empty;

        /// <summary>
        /// Returns the kinds in the order service, resource set, share, directory, file. Callers
        /// reach the kinds only through this list, since the class exposes nothing else for them.
        /// </summary>
        public List<CatalogModel> GetModel()
        {
            // All five entries carry ExternalServiceType "Azure Files" and IsImported true; they
            // differ only in GUID, external name, attribute list and object type. The share and
            // file entries both use ObjectType.Container, so ObjectTypeValue alone cannot tell
            // them apart, while ExternalName or ExternalTypeGuid can. Each AttributesMapping read
            // here runs its property getter, so the list handed out is built for this call alone.
            return new List<CatalogModel>
            {
                new CatalogModel
                {
                    // The five GUID literals are all distinct, and so are the five ExternalName
                    // values, so either one picks out a single entry in this list. A kind added
                    // here needs its own value of each to keep that true.
                    ExternalTypeGuid="dac9de1f-8834-334c-a39d-530bf98d5928",
                    ExternalName="azure_file_service",
                    ExternalServiceType="Azure Files",
                    IsImported=true,
                    AttributesMapping=AzureFileServiceattributes,
                    ObjectTypeValue=SharedObjectTypeEnum.ObjectType.Service
                },
                new CatalogModel
                {
                    ExternalTypeGuid="cdc094aa-5ebc-1760-e77e-14919aa524df",
                    ExternalName="azure_file_resource_set",
                    ExternalServiceType="Azure Files",
                    IsImported=true,
                    AttributesMapping=AzureFileResourceSetattributes,
                    ObjectTypeValue=SharedObjectTypeEnum.ObjectType.Topic
                },
                new CatalogModel
                {
                    ExternalTypeGuid="3b2dbfa1-69af-4566-e5d6-47ebaa8a4d78",
                    ExternalName="azure_file_share",
                    ExternalServiceType="Azure Files",
                    IsImported=true,
                    AttributesMapping=AzureFileShareattributes,
                    ObjectTypeValue=SharedObjectTypeEnum.ObjectType.Container
                },
                new CatalogModel
                {
                    ExternalTypeGuid="7bb24276-8f29-b6f9-ccc1-2c40c083da2b",
                    ExternalName="azure_file_directory",
                    ExternalServiceType="Azure Files",
                    IsImported=true,
                    AttributesMapping=AzureFileDirectoryattributes,
                    ObjectTypeValue=SharedObjectTypeEnum.ObjectType.Folder
                },
                new CatalogModel
                {
                    ExternalTypeGuid="ac56f954-bb1f-67fe-ae83-2f8b3dc2dd71",
                    ExternalName="azure_file",
                    ExternalServiceType="Azure Files",
                    IsImported=true,
                    AttributesMapping=AzureFileattributes,
                    ObjectTypeValue=SharedObjectTypeEnum.ObjectType.Container
                },
            };
        }

        /// <summary>
        /// Twelve attributes for the service kind, kept in alphabetical order like every list in
        /// this class. Its createTime, location, resourceGroupName and subscriptionId appear in no
        /// other list here.
        /// </summary>
        static List<CatalogAttributesModel> AzureFileServiceattributes => new()
        {
            new CatalogAttributesModel
            {
                // BrivitroField is left as an empty string throughout, so this table maps no
                // attribute to a local field by itself. It only lists which catalog attributes the
                // kind carries, all with Default origin; any pairing with local fields has to be
                // set somewhere else.
                ExternalAttribute="createTime",
                BrivitroField="",
                AttributeOrigin=CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="description",
                BrivitroField="",
                AttributeOrigin=CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="displayName",
                BrivitroField="",
                AttributeOrigin=CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="location",
                BrivitroField="",
                AttributeOrigin=CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="name",
                BrivitroField="",
                AttributeOrigin=CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="owner",
                BrivitroField="",
                AttributeOrigin=CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="qualifiedName",
                BrivitroField="",
                AttributeOrigin=CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="replicatedFrom",
                BrivitroField="",
                AttributeOrigin=CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="replicatedTo",
                BrivitroField="",
                AttributeOrigin=CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="resourceGroupName",
                BrivitroField="",
                AttributeOrigin=CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="subscriptionId",
                BrivitroField="",
                AttributeOrigin=CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="userDescription",
                BrivitroField="",
                AttributeOrigin=CatalogAttributeOriginEnum.Default
            },
        };

        /// <summary>
        /// Fourteen attributes for the resource set kind. aggregatedProperties, partitionCount,
        /// partitionTypes, schemaCount and totalSizeBytes occur only in this list. It omits
        /// metadata, which the share, directory and file lists carry.
        /// </summary>
        static List<CatalogAttributesModel> AzureFileResourceSetattributes => new()
        {
            new CatalogAttributesModel
            {
                // Entries differ from one another only in ExternalAttribute, so each list works as
                // a set of names. Nothing in this class checks for repeats, so listing a name
                // twice would add a second identical record.
                ExternalAttribute="aggregatedProperties",
               BrivitroField="",
               AttributeOrigin=CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="description",
               BrivitroField="",
               AttributeOrigin=CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="displayName",
               BrivitroField="",
               AttributeOrigin=CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="modifiedTime",
               BrivitroField="",
               AttributeOrigin=CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="name",
               BrivitroField="",
               AttributeOrigin=CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="owner",
               BrivitroField="",
               AttributeOrigin=CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="partitionCount",
               BrivitroField="",
               AttributeOrigin=CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="partitionTypes",
               BrivitroField="",
               AttributeOrigin=CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="qualifiedName",
               BrivitroField="",
               AttributeOrigin=CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="replicatedFrom",
               BrivitroField="",
               AttributeOrigin=CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="replicatedTo",
               BrivitroField="",
               AttributeOrigin=CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="schemaCount",
               BrivitroField="",
               AttributeOrigin=CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="totalSizeBytes",
               BrivitroField="",
               AttributeOrigin=CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="userDescription",
               BrivitroField="",
               AttributeOrigin=CatalogAttributeOriginEnum.Default
            },
        };

        /// <summary>
        /// Eleven attributes for the share kind, the shortest list in this class; shareQuota is the
        /// only one of its names that no other list here holds.
        /// </summary>
        static List<CatalogAttributesModel> AzureFileShareattributes => new()
        {
            new CatalogAttributesModel
            {
                // The eight names description, displayName, name, owner, qualifiedName,
                // replicatedFrom, replicatedTo and userDescription appear in all five lists. The
                // share kind adds metadata, modifiedTime and shareQuota to them, which makes 8 + 3
                // = 11.
                ExternalAttribute="description",
               BrivitroField="",
               AttributeOrigin=CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="displayName",
               BrivitroField="",
               AttributeOrigin=CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="metadata",
               BrivitroField="",
               AttributeOrigin=CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="modifiedTime",
               BrivitroField="",
               AttributeOrigin=CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="name",
               BrivitroField="",
               AttributeOrigin=CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="owner",
               BrivitroField="",
               AttributeOrigin=CatalogAttributeOriginEnum.Default},
            new CatalogAttributesModel
            {
                ExternalAttribute="qualifiedName",
               BrivitroField="",
               AttributeOrigin=CatalogAttributeOriginEnum.Default},
            new CatalogAttributesModel
            {
                ExternalAttribute="replicatedFrom",
               BrivitroField="",
               AttributeOrigin=CatalogAttributeOriginEnum.Default},
            new CatalogAttributesModel
            {
                ExternalAttribute="replicatedTo",
               BrivitroField="",
               AttributeOrigin=CatalogAttributeOriginEnum.Default},
            new CatalogAttributesModel
            {
                ExternalAttribute="shareQuota",
               BrivitroField="",
               AttributeOrigin=CatalogAttributeOriginEnum.Default},
            new CatalogAttributesModel
            {
                ExternalAttribute="userDescription",
               BrivitroField="",
               AttributeOrigin=CatalogAttributeOriginEnum.Default}
        };

        /// <summary>
        /// Twelve attributes for the directory kind: the eight names every list shares, plus
        /// metadata, modifiedTime, path and serverEncrypted, which makes 8 + 4 = 12.
        /// </summary>
        static List<CatalogAttributesModel> AzureFileDirectoryattributes => new()
        {
            new CatalogAttributesModel
            {
                // path and serverEncrypted are held only by this list and the file list. The
                // directory names are the file names minus contentType and size. Editing a shared
                // name in one list does not change the other, since each property builds its own
                // records.
                ExternalAttribute="description",
               BrivitroField="",
               AttributeOrigin=CatalogAttributeOriginEnum.Default},
            new CatalogAttributesModel
            {
                ExternalAttribute="displayName",
               BrivitroField="",
               AttributeOrigin=CatalogAttributeOriginEnum.Default},
            new CatalogAttributesModel
            {
                ExternalAttribute="metadata",
               BrivitroField="",
               AttributeOrigin=CatalogAttributeOriginEnum.Default},
            new CatalogAttributesModel
            {
                ExternalAttribute="modifiedTime",
               BrivitroField="",
               AttributeOrigin=CatalogAttributeOriginEnum.Default},
            new CatalogAttributesModel
            {
                ExternalAttribute="name",
               BrivitroField="",
               AttributeOrigin=CatalogAttributeOriginEnum.Default},
            new CatalogAttributesModel
            {
                ExternalAttribute="owner",
               BrivitroField="",
               AttributeOrigin=CatalogAttributeOriginEnum.Default},
            new CatalogAttributesModel
            {
                ExternalAttribute="path",
               BrivitroField="",
               AttributeOrigin=CatalogAttributeOriginEnum.Default},
            new CatalogAttributesModel
            {
                ExternalAttribute="qualifiedName",
               BrivitroField="",
               AttributeOrigin=CatalogAttributeOriginEnum.Default},
            new CatalogAttributesModel
            {
                ExternalAttribute="replicatedFrom",
               BrivitroField="",
               AttributeOrigin=CatalogAttributeOriginEnum.Default},
            new CatalogAttributesModel
            {
                ExternalAttribute="replicatedTo",
               BrivitroField="",
               AttributeOrigin=CatalogAttributeOriginEnum.Default},
            new CatalogAttributesModel
            {
                ExternalAttribute="serverEncrypted",
               BrivitroField="",
               AttributeOrigin=CatalogAttributeOriginEnum.Default},
            new CatalogAttributesModel
            {
                ExternalAttribute="userDescription",
               BrivitroField="",
               AttributeOrigin=CatalogAttributeOriginEnum.Default}
        };
        /// <summary>
        /// Fourteen attributes for the file kind: the twelve directory names plus contentType and
        /// size, which makes 12 + 2 = 14.
        /// </summary>
        static List<CatalogAttributesModel> AzureFileattributes => new()
        {

            new CatalogAttributesModel
            {
                // contentType and size occur only in this list. As with every property here, each
                // read yields new CatalogAttributesModel objects, so a caller that edits them does
                // not alter what the next GetModel call returns.
                ExternalAttribute="contentType",
                BrivitroField="",
                AttributeOrigin=CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="description",
                BrivitroField="",
                AttributeOrigin=CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="displayName",
                BrivitroField="",
                AttributeOrigin=CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="metadata",
                BrivitroField="",
                AttributeOrigin=CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="modifiedTime",
                BrivitroField="",
                AttributeOrigin=CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="name",
                BrivitroField="",
                AttributeOrigin=CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="owner",
                BrivitroField="",
                AttributeOrigin=CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="path",
                BrivitroField="",
                AttributeOrigin=CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="qualifiedName",
                BrivitroField="",
                AttributeOrigin=CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="replicatedFrom",
                BrivitroField="",
                AttributeOrigin=CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="replicatedTo",
                BrivitroField="",
                AttributeOrigin=CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="serverEncrypted",
                BrivitroField="",
                AttributeOrigin=CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="size",
                BrivitroField="",
                AttributeOrigin=CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="userDescription",
                BrivitroField="",
                AttributeOrigin=CatalogAttributeOriginEnum.Default
            }
        };
    }
}
