using System.Collections.Generic;
using System.Drawing;
using Brivitro.App.DatabasesSupport;
using Brivitro.App.Helpers.Enums;
using Brivitro.App.MenuTree;
using Brivitro.App.MenuTree.Controls;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Model.Data.OtherObjects;
using Brivitro.Scheduler.Enums;
using Brivitro.Shared.Enums;
using Brivitro.Shared.ObjectTypesSupport;
using DevExpress.Utils;

namespace Brivitro.App.Tools
{
    /// <summary>
    /// The 16-pixel icons of objects, documentations and scheduler tasks. An object's icon comes
    /// from its type's support: the deleted, new or updated variant for that synchronization status
    /// ("D", "N", "U"), the user variant for an object a user added, the plain icon otherwise. A
    /// documentation's icon is its source type's. Icons shown in HTML text are registered in
    /// HtmlImages under a key (GetImageKey); icons of the navigation tree are indexes into its image
    /// collection, added there when missing.
    /// </summary>
    public static class IconsSupport
    {
        private static readonly Dictionary<Image, string> htmlImageKeys = new Dictionary<Image, string>();
        private static readonly object htmlImagesLock = new object();

        /// <summary>
        /// The images HTML text refers to as &lt;image=key&gt;.
        /// </summary>
        public static ImageCollection HtmlImages { get; } = new ImageCollection();

        /// <summary>
        /// The key of the image in HtmlImages, adding it there on first use; null for no image.
        /// </summary>
        public static string GetImageKey(Image image)
        {
            if (image == null)
            {
                return null;
            }

            lock (htmlImagesLock)
            {
                if (!htmlImageKeys.TryGetValue(image, out var key))
                {
                    key = "icon" + htmlImageKeys.Count;
                    htmlImageKeys.Add(image, key);
                    HtmlImages.AddImage(image, key);
                }
                return key;
            }
        }

        public static Image GetObjectIcon(SharedObjectTypeEnum.ObjectType? objectType, SharedObjectSubtypeEnum.ObjectSubtype? objectSubtype = null,
            UserTypeEnum.UserType? source = null, string status = null)
        {
            if (!objectType.HasValue || !ObjectTypesStrategy.ObjectTypes.ContainsKey(objectType.Value))
            {
                return null;
            }

            var support = ObjectTypeHelper.GetUISupport(objectType.Value);
            if (support == null)
            {
                return null;
            }

            Image image = status switch
            {
                "D" => support.ObjectTypeDeletedImage,
                "N" => support.ObjectTypeNewImage,
                "U" => support.ObjectTypeUpdatedImage,
                _ => null
            };
            if (image == null && source == UserTypeEnum.UserType.User)
            {
                image = support.ObjectTypeUserImage;
            }
            return image ?? support.ObjectTypeImage;
        }

        /// <summary>
        /// As above, for the codes the repository stores the type, subtype, source and status as.
        /// </summary>
        public static Image GetObjectIcon(string objectType, string objectSubtype = null, string objectSource = null, string objectStatus = null)
        {
            var type = SharedObjectTypeEnum.StringToType(objectType);
            return GetObjectIcon(type, type.HasValue && objectSubtype != null ? SharedObjectSubtypeEnum.StringToType(type, objectSubtype) : null,
                UserTypeEnum.ObjectToType(objectSource), objectStatus);
        }

        public static Image GetObjectImageByNodeData(NodeData nodeData)
        {
            if (nodeData == null)
            {
                return null;
            }

            return nodeData.Type == SharedObjectTypeEnum.ObjectType.Database
                ? GetDatabaseIconByName16(null, SharedDatabaseClassEnum.GetDatabaseClassObjectType(nodeData.Class))
                : GetObjectIcon(nodeData.Type);
        }

        /// <summary>
        /// The icon of a documentation: that of its source type; a container that is no database
        /// (a glossary, domain or area) has its kind's icon.
        /// </summary>
        public static Image GetDatabaseIconByName16(SharedDatabaseTypeEnum.DatabaseType? databaseType, SharedObjectTypeEnum.ObjectType? containerType = null)
        {
            if (containerType.HasValue && containerType != SharedObjectTypeEnum.ObjectType.Database)
            {
                return GetObjectIcon(containerType) ?? Resources.Resources.documentation_16;
            }

            return (databaseType.HasValue ? DatabaseSupportFactory.GetDatabaseSupport(databaseType)?.TypeImage : null)
                ?? Resources.Resources.documentation_16;
        }

        /// <summary>
        /// The icon of the source of a linked source; the user variant for one a user added.
        /// </summary>
        public static Image GetLinkedSourceSourceDBImage(SharedDatabaseTypeEnum.DatabaseType? databaseType, UserTypeEnum.UserType? source)
        {
            if (!databaseType.HasValue)
            {
                return source == UserTypeEnum.UserType.User ? Resources.Resources.linked_source_default_db_user_16 : Resources.Resources.linked_source_default_db_16;
            }

            var support = DatabaseSupportFactory.GetDatabaseSupport(databaseType);
            return (source == UserTypeEnum.UserType.User ? support?.TypeUserImage : null) ?? support?.TypeImage ?? Resources.Resources.linked_source_16;
        }

        public static Image GetDBTreeNodeImage(DBTreeNode node)
        {
            if (node == null)
            {
                return null;
            }

            return node.ObjectType == SharedObjectTypeEnum.ObjectType.Database
                ? GetDatabaseIconByName16(node.ContainerDatabaseType)
                : GetObjectIcon(node.ObjectType, node.Subtype, node.Source);
        }

        public static Image GetObjectImageFromMenuObject(IBaseMenuObject menuObject)
        {
            return menuObject == null ? null : GetObjectIcon(menuObject.ObjectTypeEnum);
        }

        /// <summary>
        /// The icon shown beside an object's container in search results: the documentation icon.
        /// </summary>
        public static Bitmap GetParentImageFromMenuObject(IBaseMenuObject menuObject)
        {
            return string.IsNullOrEmpty(menuObject?.ParentName) ? null : Resources.Resources.documentation_16;
        }

        public static Image GetTaskTypeIcon(JobType taskType)
        {
            return taskType switch
            {
                JobType.RefreshLookupsByDatabaseId => Resources.Resources.lookup_synchronize_16,
                JobType.RefreshStewardHub => Resources.Resources.steward_hub_refresh_16,
                JobType.ExportDocumentation => Resources.Resources.export_16,
                JobType.ImportConnector => Resources.Resources.import_changes_16,
                JobType.RefreshDataProfiling => Resources.Resources.profile_database_16,
                JobType.TestConnection => Resources.Resources.connection_import_16,
                JobType.RefreshKeywords => Resources.Resources.keyword_refresh_16,
                JobType.DataQuality => Resources.Resources.data_quality_16,
                _ => Resources.Resources.scheduler_16
            };
        }

        public static int GetFolderImageIndex()
        {
            return GetTreeImageIndex("folder", Resources.Resources.folder_16);
        }

        public static int GetNodeImageIndex(DBTreeNode node)
        {
            if (node == null)
            {
                return -1;
            }
            var key = $"{SharedObjectTypeEnum.TypeToString(node.ObjectType)}_{node.Subtype}_{node.Source}";
            return GetTreeImageIndex(key, GetDBTreeNodeImage(node));
        }

        public static int GetDatabaseDBTreeNodeImage(SharedDatabaseTypeEnum.DatabaseType? databaseType)
        {
            return GetDatabaseNodeImageIndex(databaseType, SharedObjectTypeEnum.ObjectType.Database);
        }

        public static int GetDatabaseNodeImageIndex(SharedDatabaseTypeEnum.DatabaseType? databaseType, SharedObjectTypeEnum.ObjectType? containerType)
        {
            var key = $"documentation_{SharedDatabaseTypeEnum.TypeToString(databaseType)}_{SharedObjectTypeEnum.TypeToString(containerType)}";
            return GetTreeImageIndex(key, GetDatabaseIconByName16(databaseType, containerType));
        }

        public static int GetLinkedSourceLinkedDBTreeNodeImageIndex(DBTreeNode node)
        {
            var key = $"linked_source_{SharedDatabaseTypeEnum.TypeToString(node?.ContainerDatabaseType)}_{node?.Source}";
            return GetTreeImageIndex(key, GetLinkedSourceSourceDBImage(node?.ContainerDatabaseType, node?.Source));
        }

        /// <summary>
        /// The index of the image under the key in the navigation tree's images, adding it when
        /// it is not there; -1 for no image.
        /// </summary>
        private static int GetTreeImageIndex(string key, Image image)
        {
            var images = MenuTreeListImageCollection.TreeMenuImageCollection;
            lock (images)
            {
                var existing = images.Images[key];
                if (existing != null)
                {
                    return images.Images.IndexOf(existing);
                }
                if (image == null)
                {
                    return -1;
                }
                images.AddImage(image, key);
                return images.Images.Count - 1;
            }
        }
    }
}
