/*
 * Takes a snapshot of a tree node when it is visited, so history menus can show it later without
 * the live node. The snapshot keeps the node data, display name, container name and type, and the
 * icons chosen for node and container. Shortened names are also built with TrimEndWithDots, using
 * limits of 60 for the object and 40 for its container, and the visit time comes from the local
 * clock.
 */
using System;
using System.Drawing;
using Brivitro.App.Tools;
using Brivitro.App.MenuTree;
using Brivitro.Shared.Enums;
using Brivitro.App.MenuTree.Controls;
using Brivitro.Model.Data.OtherObjects;
using Brivitro.Helpers.Extensions;

namespace Brivitro.App.NavigationControl
{
    public class NavigationHistoryEntry
    {
        private const int MAX_LENGTH_OF_OBJECT_NAME = 60;
        private const int MAX_LENGTH_OF_CONTAINER_NAME = 40;

        public NavigationHistoryEntry(DBTreeNode dbTreeNode)
        {
            Visited = DateTime.Now;
            NodeData = dbTreeNode.GetNodeData();
            ObjectName = dbTreeNode.TreeDisplayName;
            var container = dbTreeNode?.ParentContainerNode;
            ContainerName = container?.TreeDisplayName;
            ContainerType = container?.ObjectType;
            ObjectNameTrimmed = ObjectName.TrimEndWithDots(MAX_LENGTH_OF_OBJECT_NAME);
            ContainerNameTrimmed = ContainerName.TrimEndWithDots(MAX_LENGTH_OF_CONTAINER_NAME);
            ObjectImage = MenuTreeListImageCollection.TreeMenuImageCollection.Images[MenuTreeImagesHelper.GetProperImageIndex(dbTreeNode)];
            // For a node without a parent container, ContainerImage stays null, as do
            // ContainerName and ContainerType.
            if (container != null)
            {
                ContainerImage = MenuTreeListImageCollection.TreeMenuImageCollection.Images[MenuTreeImagesHelper.GetProperImageIndex(container)];
            }
        }

        public NodeData NodeData { get; set; }
        public string ObjectName { get; set; }
        public string ObjectNameTrimmed { get; set; }
        public string ContainerName { get; set; }
        public SharedObjectTypeEnum.ObjectType? ContainerType { get; set; }
        public string ContainerNameTrimmed { get; set; }
        public Image ObjectImage { get; set; }
        public Image ContainerImage { get; set; }
        public DateTime Visited { get; set; }
        /// <summary>
        /// Set when opening the entry fails or its object is deleted; back and forward navigation
        /// skip flagged entries.
        /// </summary>
        public bool ObjectCouldNotBeOpened { get; set; }
    }
}
