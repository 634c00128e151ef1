/*
 * Fills the right-click menu of a glossary term summary grid with actions for the focused term
 * each time the menu opens. SetParameters stores an optional term type id, and the BeforePopup
 * handler attached in Setup hands it to the add-term button on each popup. Buttons are inserted at
 * an advancing position counter, and the returned positions decide where separators go.
 */
using System;
using DevExpress.XtraBars;
using Brivitro.App.Configuration.Helpers;
using Brivitro.App.Helpers.Enums;
using Brivitro.App.Helpers.PopupMenuButtons;
using Brivitro.App.MenuTree;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.Tools.UI;
using Brivitro.App.UserControls.SummaryControls;
using Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures;
using Brivitro.Model.Data.Glossary;
using Brivitro.Shared.Enums;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;

namespace Brivitro.App.UserControls.PopupMenuManagers;

public class TermSummaryPopupManager : BaseSummaryPopupManager
{
    /// <summary>
    /// Null is passed through unchanged to the add-term button provider.
    /// </summary>
    private int? termTypeId;

    public TermSummaryPopupManager(ISummaryUserControl summaryUserControl,
        IObjectsAddingManager objectsAddingManager,
        INavigationController navigationController,
        IPopupMenuButtonsProvider popupMenuButtonsProvider,
        BulkCopyGridUserControl gridView,
        PopupMenu popupMenu,
        BarManager barManager)
        : base(summaryUserControl,
            navigationController,
            objectsAddingManager,
            popupMenuButtonsProvider,
            gridView,
            popupMenu,
            barManager)
    {
    }

    public void SetParameters(int? termTypeId)
    {
        this.termTypeId = termTypeId;
    }

    public override void Setup()
    {
        base.Setup();

        popupMenu.BeforePopup += (sender, e) =>
        {
            // Only TermObject rows get buttons, and the node lookup always uses the Term type.
            if (gridView?.GetFocusedRow() is not TermObject termObject)
                return;

            var dbTreeNode = navigationController.FindObjectNode(termObject.Id, ObjectType.Term)?.ToDBTreeNode();
            if (dbTreeNode == null)
                return;

            var uiSupport = ObjectTypeHelper.GetUISupport(ObjectType.Term);

            int itemPosition = 0;

            AddOpenInWebButton(termObject.Id, ObjectType.Term, ref itemPosition);
            
            // The AI description action depends on a flag carried by each row, not on the object
            // type.
            if (termObject.GenerateDescriptionAIIsSupported)
            {
                AddGenerateAIDescriptionInWebButton(termObject.Id, ObjectType.Term, ref itemPosition);
            }

            BarItem addTermButton = popupMenuButtonsProvider.GetAddTermButton(barManager, dbTreeNode, termTypeId);

            var addObjectPosition = PopupMenus.InsertButtonIfNotNull(popupMenu, addTermButton, itemPosition++);

            var editTermButton = popupMenuButtonsProvider.GetEditTermRelationship(barManager,
                dbTreeNode);
            // The relationship and link buttons are inserted back to back, and the later of their
            // two positions starts their separator group below.
            var addTermRelationshipPosition = PopupMenus.InsertButtonIfNotNull(popupMenu, editTermButton, itemPosition++);

            var addLinkedObjectButton =
                popupMenuButtonsProvider.GetEditLinksButton(barManager, dbTreeNode);
            var editLinkedObjectPosition =
                PopupMenus.InsertButtonIfNotNull(popupMenu, addLinkedObjectButton, itemPosition++);

            AddViewHistoryButton(ref itemPosition);

            var unlinkObjectButton = popupMenuButtonsProvider.GetUnlinkObjectFromDomainArea(barManager, dbTreeNode);
            PopupMenus.InsertButtonIfNotNull(popupMenu, unlinkObjectButton, ++itemPosition);

            AddRemoveFromRepositoryButton(dbTreeNode, ref itemPosition);

            // Separators go after the portal buttons, at the add-term button, and at the later of
            // the link and relationship positions.
            OpenInPortalButtons.BeginGroupAfterOpenInPortal(popupMenu);
            BeginGroup(addObjectPosition);
            BeginGroup(Math.Max(editLinkedObjectPosition, addTermRelationshipPosition));
        };
    }
}
