/*
 * Lets a glossary term node be dragged from the tree onto a grid of whole objects, such as tables
 * or lookup tables, and links the term to the object under the cursor. DragEnter and DragOver set
 * the Link effect only for valid type pairs. On drop the pair is checked again, the user confirms,
 * and GlossaryMappingService inserts the link. A successful link to a lookup table is also sent to
 * reference-data tracking.
 */
using Brivitro.App.Glossaries;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.MenuTree;
using Brivitro.App.Tools.DragDrop;
using Brivitro.App.Tools.Lookups;
using Brivitro.CustomMessageBox;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Common.Interfaces.DragDrop;
using Brivitro.Model.Data.Glossary;
using Brivitro.Shared.Enums;
using Brivitro.Tracking.Helpers;
using DevExpress.XtraGrid;
using System.Windows.Forms;

namespace Brivitro.App.UserControls.PanelControls.TableUserControlHelpers
{
    internal class TermObjectDragDropManager
    {
        public void AddEvents(GridControl grid)
        {
            grid.AllowDrop = true;
            grid.DragDrop += Grid_DragDrop;
            grid.DragEnter += Grid_DragEnter;
            grid.DragOver += Grid_DragOver;
        }

        private void Grid_DragDrop(object sender, DragEventArgs e)
        {
            SourceAndTargetHelpers.RetrieveTargetFromGridAndDraggedFromTree<ITermDraggable>(sender, e,
                out var target, out var dragged);
            // An Id of 0 marks a target row with no stored object, so nothing can be linked to it.
            if(!CheckIfDragDropIsValid(sender, e) || target.Id == 0)
                return;

            if (CustomMessageBoxForm.Show($"Do you want to add link to " +
                                          $"<b>{dragged.ContainerTitle}.{dragged.BaseName}</b> " +
                                          $"to <b>{target.DatabaseTitle}.{target.NameWithSchema}</b>?", 
                    "Add link to Glossary",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            // The target's object type is already a string here, so it is passed through without
            // conversion.
            var isLinkInsertedCorrectly = new GlossaryMappingService(StaticData.UnitOfWork).InsertDataLink(
                new DataLinkObjectBase(dragged.Id, target.ObjectType, target.Id));

            // Tracking runs only when the insert reports success and the target's type string
            // equals the lookup table type string.
            if (isLinkInsertedCorrectly &&
                target.ObjectType == ObjectTypeEnumExtensions.TypeToString(SharedObjectTypeEnum.ObjectType.LookupTable))
            {
                Brivitro.Tracking.Helpers.Tracking.ReferenceDataTrackingHelper.TrackReferenceDataLink(LookupLinkTypeEnum.TypeToString(
                    LookupLinkTypeEnum.LookupLinkType.EMPTY));
            }
        }

        private void Grid_DragEnter(object sender, DragEventArgs e)
        {
            SetEffect(sender, e);
        }

        private void Grid_DragOver(object sender, DragEventArgs e)
        {
            SetEffect(sender, e);
        }

        private void SetEffect(object sender, DragEventArgs e)
        {
            e.Effect = CheckIfDragDropIsValid(sender, e) ? DragDropEffects.Link : DragDropEffects.None;
        }

        private bool CheckIfDragDropIsValid(object sender, DragEventArgs e)
        {
            SourceAndTargetHelpers.RetrieveTargetFromGridAndDraggedFromTree<ITermDraggable>(sender, e,
                out var target, out var dragged);
            return CheckIfDragDropIsValid(dragged, target);
        }

        /// <summary>
        /// The target's type string is converted to the enum before it is matched against the
        /// dragged node's type.
        /// </summary>
        private bool CheckIfDragDropIsValid(DBTreeNode dragged, ITermDraggable target)
        {
            return dragged != null && target != null &&
                MatchingDragDropTypes.IsValidTermToObjectDragDrop(dragged.ObjectType, SharedObjectTypeEnum.StringToType(target.ObjectType));
        }
    }
}
