using System;
using System.Collections.Generic;
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.ObjectTypesSupport
{
    /// <summary>
    /// Builds links into the web portal. An object inside a container is addressed as
    /// {portal}/{container folder}/{container id}/{object folder}/{object id}; a container itself as
    /// {portal}/{container folder}/{container id}. Folders are the object types' WebCatalogFolder.
    /// ChildTab opens a tab of the object; ShowAiDescriptionModal opens the AI description dialog.
    /// </summary>
    public static class ObjectTypeLinkSupport
    {
        /// <summary>
        /// Returns null when the portal address, the object id or the object type is missing.
        /// </summary>
        public static string GetObjectTypeLink(string portalUrl, ObjectTypeLinkParameters parameters)
        {
            if (string.IsNullOrWhiteSpace(portalUrl) || parameters?.ObjectId == null || !parameters.ObjectType.HasValue)
            {
                return null;
            }

            var objectSupport = ObjectTypeSupportFactoryShared.GetObjectTypeSupportShared(parameters.ObjectType.Value);
            string path;
            if (objectSupport.IsContainer || !parameters.ContainerId.HasValue)
            {
                path = $"{objectSupport.WebCatalogFolder}/{parameters.ObjectId.Value}";
            }
            else
            {
                path = $"{GetContainerFolder(parameters.DatabaseClass)}/{parameters.ContainerId.Value}/{objectSupport.WebCatalogFolder}/{parameters.ObjectId.Value}";
            }

            var query = new List<string>();
            if (!string.IsNullOrEmpty(parameters.ChildTab))
            {
                query.Add("tab=" + Uri.EscapeDataString(parameters.ChildTab));
            }
            if (parameters.ShowAiDescriptionModal)
            {
                query.Add("aiDescription=true");
            }

            return Combine(portalUrl, path) + (query.Count > 0 ? "?" + string.Join("&", query) : string.Empty);
        }

        /// <summary>
        /// Link to a folder of a container ({portal}/{container folder}/{container id}/{folder}).
        /// Returns null when the portal address or the container id is missing; the folder's name is
        /// used when its type is not known.
        /// </summary>
        public static string GetObjectTypeLink(string portalUrl, string folderName, SharedObjectTypeEnum.ObjectType? folderType, int? databaseId, SharedDatabaseClassEnum.DatabaseClass? databaseClass)
        {
            if (string.IsNullOrWhiteSpace(portalUrl) || !databaseId.HasValue)
            {
                return null;
            }

            string folder = folderType.HasValue
                ? ObjectTypeSupportFactoryShared.GetObjectTypeSupportShared(folderType.Value).WebCatalogFolder
                : folderName?.Trim().ToLowerInvariant();
            string path = $"{GetContainerFolder(databaseClass)}/{databaseId.Value}";
            if (!string.IsNullOrEmpty(folder))
            {
                path += "/" + Uri.EscapeDataString(folder);
            }
            return Combine(portalUrl, path);
        }

        private static string GetContainerFolder(SharedDatabaseClassEnum.DatabaseClass? databaseClass)
        {
            var containerType = SharedDatabaseClassEnum.GetDatabaseClassObjectType(databaseClass) ?? SharedObjectTypeEnum.ObjectType.Database;
            return ObjectTypeSupportFactoryShared.GetObjectTypeSupportShared(containerType).WebCatalogFolder;
        }

        private static string Combine(string portalUrl, string path)
        {
            return portalUrl.TrimEnd('/') + "/" + path;
        }
    }
}
