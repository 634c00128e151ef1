/*
 * Lets a glossary term node be dragged from the tree onto a column or parameter row in a grid,
 * where it records a data link from the term to that element. AddEvents wires the grid's drag
 * events. DragEnter and DragOver show a Link cursor only for a valid term-to-element pair, and
 * DragDrop checks the pair again. A drop then resolves the owning object's id from the row, asks
 * the user to confirm, and inserts the link. The owning tree node and an optional links manager,
 * supplied by SetObject, feed the confirmation text and the refresh that follows.
 */
using Brivitro.App.Glossaries;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.MenuTree;
using Brivitro.App.Tools.DragDrop;
using Brivitro.CustomMessageBox;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Glossary;
using Brivitro.Shared.Enums;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using System.Windows.Forms;

namespace Brivitro.App.UserControls.PanelControls.TableUserControlHelpers
{
    internal class TermElementsDragDropManager
    {
        /// <summary>
        /// Owning object's tree node; its container title and schema-qualified name appear in the
        /// confirmation message.
        /// </summary>
        private DBTreeNode objectDBTreeNode;
        /// <summary>
        /// Optional; when set, its link views are refreshed after each inserted link.
        /// </summary>
        private DataLinksManager dataLinksManager;

        /// <summary>
        /// Call before any confirmed drop, because objectDBTreeNode is read without a null check
        /// when the message is built.
        /// </summary>
        public void SetObject(DBTreeNode objectDBTreeNode, DataLinksManager dataLinksManager)
        {
            this.objectDBTreeNode = objectDBTreeNode;
            this.dataLinksManager = dataLinksManager;
        }

        /// <summary>
        /// AllowDrop must be true or WinForms raises none of the drag events; calling this twice on
        /// one grid subscribes each handler twice.
        /// </summary>
        public void AddEvents(GridControl grid)
        {
            grid.AllowDrop = true;
            grid.DragDrop += Grid_DragDrop;
            grid.DragEnter += Grid_DragEnter;
            grid.DragOver += Grid_DragOver;
        }

        private void Grid_DragDrop(object sender, DragEventArgs e)
        {
            SourceAndTargetHelpers.RetrieveTargetFromGridAndDraggedFromTree<BasicRow>(sender, e,
                out var target, out var dragged);
            // The drop is validated again, since DragOver's verdict is not carried over to the
            // drop.
            if (!CheckIfDragDropIsValid(dragged, target))
                return;

            DragNodeToTargetRow(target, dragged);
        }

        /// <summary>
        /// Override point for subclasses that map a dropped node to a row differently.
        /// </summary>
        protected virtual void DragNodeToTargetRow(BasicRow target, DBTreeNode dragged)
        {
            DragTermToBasicRow(target, dragged);
        }

        private void DragTermToBasicRow(BasicRow target, DBTreeNode dragged)
        {
            int? parentId = GetParentId(target);
            // Rows with no resolvable owner id, and nodes that are not terms, are ignored without
            // a prompt.
            if (parentId == null || dragged?.ObjectType != SharedObjectTypeEnum.ObjectType.Term)
                return;

            if (CustomMessageBoxForm.Show($"Do you want to add link to " +
                                          $"<b>{dragged.ContainerTitle}.{dragged.BaseName}</b> " +
                                          $"to <b>{objectDBTreeNode.ContainerTitle}.{objectDBTreeNode.DisplayNameWithSchema}.{target.Name}</b>?", 
                    "Add link to Glossary",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            // A row with a parent type is linked as an element of that parent, e.g. a column of a
            // table gives (term, "table", TableId, column id, column type); a row without a parent
            // type becomes the linked object itself and its element type stays null.
            var parentObjectType = target.ParentObjectType ?? target.ObjectType;
            SharedObjectTypeEnum.ObjectType? objectType = null;
            if (target.ParentObjectType != null)
            {
                objectType = target.ObjectType;
            }
            new GlossaryMappingService(StaticData.UnitOfWork).InsertDataLink(new DataLinkObjectBase(dragged.Id, 
                SharedObjectTypeEnum.TypeToString(parentObjectType), (int)parentId, target.Id, SharedObjectTypeEnum.TypeToString(objectType)));

            if (dataLinksManager != null)
            {
                dataLinksManager.RefreshDataLinks(true);
                dataLinksManager.RefreshTermElementsLinks();
            }
        }

        /// <summary>
        /// Returns the id of the object that owns the row, or null when the row type or parent type
        /// matches none of the cases below.
        /// </summary>
        internal static int? GetParentId(BasicRow target)
        {
            if (target is ColumnRow columnRow)
            {
                // Table-like is tested before report-like, so a parent type matching both would
                // resolve to TableId.
                if (SharedObjectTypeEnum.IsTableLikeObject(columnRow.ParentObjectType))
                    return columnRow.TableId;
                if (SharedObjectTypeEnum.IsReportLikeObject(columnRow.ParentObjectType))
                    return columnRow.ReportId;
            }
            else if (target is ParameterRow parameterRow)
            {
                if (SharedObjectTypeEnum.IsProcedureLikeObject(parameterRow.ParentObjectType))
                    return parameterRow.ProcedureId;
                if (SharedObjectTypeEnum.IsReportLikeObject(parameterRow.ParentObjectType))
                    return parameterRow.ReportId;
            }
            return null;
        }

        private void Grid_DragEnter(object sender, DragEventArgs e)
        {
            SetEffect(sender, e);
        }

        private void Grid_DragOver(object sender, DragEventArgs e)
        {
            SetEffect(sender, e);
        }

        /// <summary>
        /// Link is the only effect offered; any other pair shows the no-drop cursor.
        /// </summary>
        private void SetEffect(object sender, DragEventArgs e)
        {
            if (CheckIfDragDropIsValid(sender, e))
            {
                e.Effect = DragDropEffects.Link;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private bool CheckIfDragDropIsValid(object sender, DragEventArgs e)
        {
            SourceAndTargetHelpers.RetrieveTargetFromGridAndDraggedFromTree<BasicRow>(sender, e,
                out var target, out var dragged);
            return CheckIfDragDropIsValid(dragged, target);
        }

        /// <summary>
        /// Both ends must exist, and the type matrix must allow this term-to-object pairing.
        /// </summary>
        protected virtual bool CheckIfDragDropIsValid(DBTreeNode dragged, BasicRow target)
        {
            if (dragged == null || target == null)
                return false;

            return MatchingDragDropTypes.IsValidTermToObjectDragDrop(dragged.ObjectType, target.ObjectType);
        }
    }
}
