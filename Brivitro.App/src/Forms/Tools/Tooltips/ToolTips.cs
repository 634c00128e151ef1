using Brivitro.Model.Data.OtherObjects;
using Brivitro.Shared.Enums;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace Brivitro.App.Forms.Tools.Tooltips
{
    /// <summary>
    /// Tooltips for links to objects in grids, tree lists and hyperlink editors: over the text the
    /// linked object's name, over the icon its kind. The key object keeps one tooltip per cell or
    /// control, so moving within it does not make the tooltip flicker.
    /// </summary>
    public static class ToolTips
    {
        /// <summary>The cell's text, titled with the kind of object the column links to.</summary>
        public static ToolTipControlInfo GetToolTipControlInfo(GridView gridView, GridHitInfo hitInfo, SharedObjectTypeEnum.ObjectType objectType)
        {
            if (gridView == null || hitInfo?.Column == null)
            {
                return null;
            }
            string text = gridView.GetRowCellDisplayText(hitInfo.RowHandle, hitInfo.Column);
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }
            return new ToolTipControlInfo(GetKey(hitInfo), text, SharedObjectTypeEnum.TypeToStringForSingle(objectType));
        }

        /// <summary>The linked node's text, titled with its kind.</summary>
        public static ToolTipControlInfo GetToolTipControlInfo(GridView gridView, GridHitInfo hitInfo, NodeForHyperLinkEdit nodeForHyperLinkEdit)
        {
            if (string.IsNullOrEmpty(nodeForHyperLinkEdit?.DisplayText))
            {
                return null;
            }
            object key = hitInfo != null ? GetKey(hitInfo) : nodeForHyperLinkEdit;
            string title = nodeForHyperLinkEdit.NodeData != null ? SharedObjectTypeEnum.TypeToStringForSingle(nodeForHyperLinkEdit.NodeData.Type) : null;
            return new ToolTipControlInfo(key, nodeForHyperLinkEdit.DisplayText, title);
        }

        /// <summary>The kind of the node that the icon stands for.</summary>
        public static ToolTipControlInfo GetToolTipControlInfoForImage(NodeData nodeData, string key)
        {
            if (nodeData == null)
            {
                return null;
            }
            return new ToolTipControlInfo(key, SharedObjectTypeEnum.TypeToStringForSingle(nodeData.Type));
        }

        /// <summary>The kind of object that the grid's icons stand for.</summary>
        public static ToolTipControlInfo GetToolTipControlInfoForImage(GridView gridView, GridHitInfo hitInfo, SharedObjectTypeEnum.ObjectType objectType)
        {
            if (gridView == null || hitInfo?.Column == null)
            {
                return null;
            }
            return new ToolTipControlInfo(GetKey(hitInfo) + "_image", SharedObjectTypeEnum.TypeToStringForSingle(objectType));
        }

        private static string GetKey(GridHitInfo hitInfo)
        {
            return $"{hitInfo.Column?.Name}_{hitInfo.RowHandle}";
        }
    }
}
