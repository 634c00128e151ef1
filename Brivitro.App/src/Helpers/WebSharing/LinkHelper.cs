/*
 * Builds ObjectTypeLinkParameters, the description of a web link, from the desktop UI element
 * currently in view. Sources are tree nodes, node data, tabbed object panels and summary lists.
 * Summary controls prefer a link to the focused object and fall back to a link to the listed
 * collection. The list link goes either to a linkable container's assets tab or to a catalog
 * folder tab.
 */
using Brivitro.App.MenuTree;
using Brivitro.App.UserControls.Interfaces;
using Brivitro.App.UserControls.PanelControls;
using Brivitro.App.UserControls.SummaryControls;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Model.Data.OtherObjects;
using Brivitro.Shared.Enums;
using Brivitro.Shared.ObjectTypesSupport;

namespace Brivitro.App.Helpers.WebSharing
{
    internal static class LinkHelper
    {
        /// <summary>
        /// Returns null for a null node. ParentObjectType is null when the node has no parent.
        /// </summary>
        public static ObjectTypeLinkParameters FromNode(DBTreeNode node)
        {
            if (node == null)
            {
                return null;
            }
            return new ObjectTypeLinkParameters
            {
                ObjectName = node.TreeDisplayName,
                ObjectId = node.Id,
                ObjectType = node.ObjectType,
                DatabaseClass = node.ContainerClass,
                ParentObjectType = node.ParentNode?.ObjectType
            };
        }

        /// <summary>
        /// The caller supplies the display name. DatabaseClass uses ContainerClass when set and
        /// otherwise Class.
        /// </summary>
        public static ObjectTypeLinkParameters FromNode(NodeData nodeData, string displayName)
        {
            if (nodeData == null)
            {
                return null;
            }
            return new ObjectTypeLinkParameters
            {
                ObjectName = displayName,
                ObjectId = nodeData.Id,
                ObjectType = nodeData.Type,
                DatabaseClass = nodeData.ContainerClass ?? nodeData.Class,
                ParentObjectType = nodeData.ContainerType
            };
        }

        /// <summary>
        /// Parameters returned by the active control win, and only a missing DatabaseClass is
        /// filled in from the panel. That returned object is modified in place. The fallback is
        /// built from the panel's own properties.
        /// </summary>
        public static ObjectTypeLinkParameters GetDefaultLinkFromTabbedControl(BasePanelWithHistoryControl control)
        {
            if (control.GetActiveControl() is IWebShareableObjectControl objectControl && objectControl.GetObjectForWeb() is ObjectTypeLinkParameters parametersFromObjectControl)
            {
                if (!parametersFromObjectControl.DatabaseClass.HasValue)
                {
                    parametersFromObjectControl.DatabaseClass = control.DatabaseClass;
                }
                return parametersFromObjectControl;
            }
            ObjectTypeLinkParameters parameters = new ObjectTypeLinkParameters
            {
                ObjectName = control.ObjectName,
                ObjectId = control.ObjectId,
                ObjectType = control.ObjectType,
                DatabaseClass = control.DatabaseClass
            };
            // An empty panel name falls back to the current tree node's display name, which may
            // itself be null.
            if (string.IsNullOrEmpty(parameters.ObjectName))
            {
                parameters.ObjectName = control.CurrentNode?.TreeDisplayName;
            }
            // ChildTab is set only in the fallback path and only for tab controls. Shareable
            // object controls above never get it here.
            if (control.GetActiveControl() is IWebShareableTabControl tabControl)
            {
                parameters.ChildTab = tabControl.TabNameInWeb;
            }
            return parameters;
        }

        /// <summary>
        /// A focused object link takes precedence, and the two flags apply only to the list
        /// fallback.
        /// </summary>
        public static ObjectTypeLinkParameters GetLinkFromSummary(BaseSummaryUserControl control, bool doNotSetChildTab = false, bool objectTypeFromParent = false)
        {
            ObjectTypeLinkParameters parametersFromObjects = GetObjectLinkFromSummary(control);
            if (parametersFromObjects != null)
            {
                return parametersFromObjects;
            }
            return GetListLinkFromSummary(control, doNotSetChildTab, objectTypeFromParent);
        }

        /// <summary>
        /// Returns null when nothing is selected or the focused object is neither
        /// RegularObjectForSummaryView nor IId. GetLinkFromSummary then builds a list link.
        /// </summary>
        public static ObjectTypeLinkParameters GetObjectLinkFromSummary(BaseSummaryUserControl control)
        {
            if (!control.AreObjectsSelected)
            {
                return null;
            }
            object object_ = control.GetFocusedObject();
            if (object_ is RegularObjectForSummaryView regular)
            {
                return GetLinkParameters(regular);
            }
            // Plain IId objects take their type and class from the control, not from the object
            // itself.
            if (object_ is IId objectWithId)
            {
                ObjectTypeLinkParameters parameters = new ObjectTypeLinkParameters
                {
                    ObjectId = objectWithId.Id,
                    ObjectType = control.ListObjectsType,
                    DatabaseClass = control.DatabaseClass
                };
                // Title is preferred, and Name is used only when Title is missing or empty.
                if (objectWithId is ITitle objectWithTitle)
                {
                    parameters.ObjectName = objectWithTitle.Title;
                }
                if (string.IsNullOrEmpty(parameters.ObjectName) && objectWithId is IName objectWithName)
                {
                    parameters.ObjectName = objectWithName.Name;
                }
                return parameters;
            }
            return null;
        }

        /// <summary>
        /// Type and class come from the summary row itself. Name replaces Title only when Title is
        /// null or empty.
        /// </summary>
        public static ObjectTypeLinkParameters GetLinkParameters(RegularObjectForSummaryView regular)
        {
            ObjectTypeLinkParameters parameters = new ObjectTypeLinkParameters
            {
                ObjectId = regular.Id,
                ObjectType = regular.ObjectTypeEnum,
                DatabaseClass = regular.DatabaseClassEnum,
                ObjectName = regular.Title
            };
            if (string.IsNullOrEmpty(parameters.ObjectName))
            {
                parameters.ObjectName = regular.Name;
            }
            return parameters;
        }

        /// <summary>
        /// Both variants point at the node's container id and carry the listed type as
        /// SummaryObjectsType.
        /// </summary>
        public static ObjectTypeLinkParameters GetListLinkFromSummary(BaseSummaryUserControl control, bool doNotSetChildTab, bool objectTypeFromParent)
        {
            // For a linkable container parent, the link targets the container's "assets" tab. Both
            // flags are ignored in this branch.
            if (SharedObjectTypeEnum.IsLinkableContainer(control.ParentNodeObjectType))
            {
                return new ObjectTypeLinkParameters
                {
                    ObjectId = control.Node.ContainerId,
                    ObjectName = control.Node.TreeDisplayName,
                    ObjectType = control.ParentNodeObjectType,
                    DatabaseClass = control.DatabaseClass,
                    ChildTab = "assets",
                    SummaryObjectsType = control.ListObjectsType,
                    ParentObjectType = control.ParentNodeObjectType
                };
            }
            return new ObjectTypeLinkParameters
            {
                ObjectId = control.Node.ContainerId,
                ObjectName = control.Node.TreeDisplayName,
                ObjectType = objectTypeFromParent ? control.ParentNodeObjectType : control.Node.ObjectType,
                DatabaseClass = control.DatabaseClass,
                ChildTab = doNotSetChildTab ? null : ObjectTypesStrategy.ObjectTypes[control.ListObjectsType].WebCatalogFolder,
                SummaryObjectsType = control.ListObjectsType,
                ParentObjectType = control.ParentNodeObjectType
            };
        }
    }
}
