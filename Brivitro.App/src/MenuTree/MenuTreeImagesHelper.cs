/*
 * Resolves images for tree-list nodes. It builds a state-image key from object type, subtype and
 * synchronization state, and picks an image index by node type for the tree's select-image event.
 * The event handler maps the tree-list node back to its DBTreeNode and passes any exception to the
 * general handler together with the tree's form, so failures don't escape the event.
 */
using System;
using System.Linq;
using System.Text;
using DevExpress.XtraTreeList;
using Brivitro.App.Tools.Exceptions;
using Brivitro.Shared.Enums;
using Brivitro.App.Tools;
using Brivitro.App.Tools.UI;
using Brivitro.App.MenuTree.Controls;

namespace Brivitro.App.MenuTree
{
    public static class MenuTreeImagesHelper
    {
        public static string ChooseStateImage(SharedObjectTypeEnum.ObjectType objectType, SharedObjectSubtypeEnum.ObjectSubtype subtype, SynchronizeStateEnum.SynchronizeState synchronizeState)
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.Append(SharedObjectSubtypeEnum.TypeToStringForSettings(objectType, subtype));

            // The underscore and state name are appended only when the state isn't None, so e.g.
            // area nodes, whose state is always None, get the bare type key.
            if (synchronizeState != SynchronizeStateEnum.SynchronizeState.None)
            {
                stringBuilder.Append('_').Append(SynchronizeStateEnum.StateToStringForImage(synchronizeState));
            }

            return stringBuilder.ToString();
        }

        public static void GetProperImage(GetSelectImageEventArgs e)
        {
            try
            {
                // A null event or node leaves the image index unchanged.
                if (e == null || e.Node == null)
                {
                    return;
                }

                DBTreeNode dbTreeNode = e?.Node?.ToDBTreeNode();

                // Records that aren't DBTreeNodes also leave the index as it was.
                if (dbTreeNode == null)
                {
                    return;
                }

                e.NodeImageIndex = GetProperImageIndex(dbTreeNode);
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, e?.Node?.TreeList?.FindForm());
            }
        }

        /// <summary>
        /// A custom image, and a domain's (business or data domain), is resolved by name in the
        /// shared collection; an unknown name gives a null image, so IndexOf returns -1.
        /// </summary>
        public static int GetProperImageIndex(DBTreeNode dbTreeNode)
        {
            // Link and Database nodes use their own IconsSupport lookups, the latter by container
            // database type; every other type, areas included, falls through to GetNodeImageIndex.
            return dbTreeNode.ObjectType switch
            {
                SharedObjectTypeEnum.ObjectType.CustomImage or SharedObjectTypeEnum.ObjectType.Domain => MenuTreeListImageCollection.TreeMenuImageCollection
                    .Images
                    .IndexOf(MenuTreeListImageCollection.TreeMenuImageCollection.Images[dbTreeNode.ImageName]),
                SharedObjectTypeEnum.ObjectType.Link => IconsSupport.GetLinkedSourceLinkedDBTreeNodeImageIndex(dbTreeNode),
                SharedObjectTypeEnum.ObjectType.Database => IconsSupport.GetDatabaseDBTreeNodeImage(dbTreeNode?.ContainerDatabaseType),
                _ => IconsSupport.GetNodeImageIndex(dbTreeNode),
            };
        }
    }
}
