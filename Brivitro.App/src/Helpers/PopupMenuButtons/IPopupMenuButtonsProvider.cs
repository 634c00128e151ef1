/*
 * Declares the factory for context-menu items used by the tree and grid views: every method takes
 * a DevExpress BarManager and returns a bar item for one action. Most methods are keyed on a
 * MenuTree.DBTreeNode, while others work from a BulkCopyGridUserControl selection or from bare
 * ids, types and parent data. Return types differ: BarButtonItem for single actions, BarSubItem
 * for items that open a submenu, and the base BarItem where the declaration leaves the concrete
 * item type open. Overloads of one name cover the tree, grid and id cases of the same action.
 */
using DevExpress.XtraBars;
using Brivitro.App.UserControls;
using Brivitro.Model.Data.Catalogs;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Helpers.PopupMenuButtons;
/// <summary>
/// Builds context menu items for tree nodes and grids; each item is made on the given BarManager.
/// </summary>
public interface IPopupMenuButtonsProvider
{
    BarButtonItem GetAddAreaButton(BarManager barManager, MenuTree.DBTreeNode dBTreeNode);
    /// <summary>
    /// A null type leaves the choice of object type to the implementation.
    /// </summary>
    BarButtonItem GetBulkAddObjectsButton(BarManager barManager, MenuTree.DBTreeNode node, SharedObjectTypeEnum.ObjectType? typeOfObjectsThatWillBeBulkAdded = null);
    /// <summary>
    /// The database class is nullable, so the button can be requested without naming one.
    /// </summary>
    BarButtonItem GetAddDomainButton(BarManager barManager, SharedDatabaseClassEnum.DatabaseClass? databaseClass);
    BarButtonItem GetAddGlossaryButton(BarManager barManager);
    /// <summary>
    /// Declared as BarItem rather than BarButtonItem, so callers get only the base item type and
    /// cannot rely on receiving a button.
    /// </summary>
    BarItem GetAddObjectButton(BarManager barManager, MenuTree.DBTreeNode dbTreeNode);
    /// <summary>
    /// termTypeId defaults to null, so callers may leave it out.
    /// </summary>
    BarItem GetAddTermButton(BarManager barManager, MenuTree.DBTreeNode dbTreeNode, int? termTypeId = null);
    BarItem GetDesignRegularObjectButton(BarManager barManager, MenuTree.DBTreeNode dbTreeNode);
    /// <summary>
    /// Source-adding entries are submenus and take no tree node, only the BarManager; a separate
    /// variant exists for the repository.
    /// </summary>
    BarSubItem GetAddSourceButton(BarManager barManager);
    BarSubItem GetAddSourceForRepositoryButton(BarManager barManager);
    BarItem GetAddNewLinkedGlossaryTerm(BarManager barManager, MenuTree.DBTreeNode dbTreeNode);
    /// <summary>
    /// manyTerms selects the wording or behaviour for several terms at once.
    /// </summary>
    BarButtonItem GetAddNewLinkedTerm(BarManager barManager, BulkCopyGridUserControl gridView, int glossaryId, bool manyTerms);
    /// <summary>
    /// Takes several glossary nodes and returns a submenu, alongside the single-glossary
    /// GetAddNewLinkedTerm above; both share the manyTerms flag.
    /// </summary>
    BarSubItem GetAddNewLinkedTermIn(BarManager barManager, BulkCopyGridUserControl gridView, 
        System.Collections.Generic.IEnumerable<MenuTree.DBTreeNode> glossaryNodes, bool manyTerms);
    BarButtonItem GetCopyConnectionStringButton(BarManager barManager, MenuTree.DBTreeNode dbTreeNode);
    BarButtonItem GetCopyDescriptionsButton(BarManager barManager, MenuTree.DBTreeNode dbTreeNode);
    BarButtonItem GetProfileTableButton(BarManager barManager, MenuTree.DBTreeNode dBTreeNode);
    BarButtonItem GetDataProfilingButton(BarManager barManager, MenuTree.DBTreeNode dBTreeNode);
    /// <summary>
    /// Grid overload of the data profiling button, working from a BulkCopyGridUserControl instead
    /// of a tree node.
    /// </summary>
    BarButtonItem GetDataProfilingButton(BarManager barManager, BulkCopyGridUserControl gridView);
    /// <summary>
    /// Returns a submenu rather than a single button.
    /// </summary>
    BarSubItem GetDisplaySchemaButton(BarManager barManager, MenuTree.DBTreeNode dBTreeNode);
    BarButtonItem GetCreateCommandLineButton(BarManager barManager, MenuTree.DBTreeNode dBTreeNode);
    BarButtonItem GetGenerateDocumentationButton(BarManager barManager, MenuTree.DBTreeNode dBTreeNode);
    /// <summary>
    /// Set ignoreContainerDatabaseTypeCheck to skip the container type check.
    /// </summary>
    BarButtonItem GetImportChangesButton(BarManager barManager, MenuTree.DBTreeNode dbTreeNode, bool ignoreContainerDatabaseTypeCheck = false);
    /// <summary>
    /// Besides the node, this method and the rename, expand and collapse buttons also receive the
    /// MenuTreeList.
    /// </summary>
    BarButtonItem GetImportDescriptionButton(BarManager barManager, MenuTree.DBTreeNode dbTreeNode, MenuTree.Controls.MenuTreeList menuTreeList);
    /// <summary>
    /// With linkIsAvailable false the button is made for a missing link.
    /// </summary>
    BarButtonItem GetOpenInWebButton(BarManager barManager, MenuTree.DBTreeNode dBTreeNode, bool linkIsAvailable = true);
    /// <summary>
    /// Overload for objects known only by id, type and parent.
    /// </summary>
    BarButtonItem GetOpenInWebButton(BarManager barManager, int? objectId, SharedObjectTypeEnum.ObjectType? objectType, int? parentId, SharedDatabaseClassEnum.DatabaseClass? parentClass, bool linkIsAvailable = true);
    /// <summary>
    /// Grid-row overload: the object comes as a RegularObjectForSummaryView, with its parent id and
    /// class passed beside it.
    /// </summary>
    BarButtonItem GetOpenInWebButton(BarManager barManager, RegularObjectForSummaryView gridObject, int? parentId, SharedDatabaseClassEnum.DatabaseClass? parentClass, bool linkIsAvailable = true);
    /// <summary>
    /// Takes the same id, type and parent arguments as the id-based GetOpenInWebButton overload,
    /// including the linkIsAvailable default of true.
    /// </summary>
    BarButtonItem GetGenerateAIDescriptionInWebButton(BarManager barManager, int? objectId, SharedObjectTypeEnum.ObjectType? objectType, int? parentId, SharedDatabaseClassEnum.DatabaseClass? parentClass, bool linkIsAvailable = true);
    /// <summary>
    /// Takes both the grid and an ISummaryUserControl.
    /// </summary>
    BarButtonItem GetViewHistoryButton(BarManager barManager, BulkCopyGridUserControl gridView, UserControls.SummaryControls.ISummaryUserControl summaryUserControl);
    BarButtonItem GetRenameButton(BarManager barManager, MenuTree.DBTreeNode dbTreeNode, MenuTree.Controls.MenuTreeList menuTreeList);
    BarItem GetUnlinkObjectFromDomainArea(BarManager barManager, MenuTree.DBTreeNode dbTreeNode);
    BarButtonItem GetRemoveFromRepositoryButton(BarManager barManager, MenuTree.DBTreeNode dbTreeNode);
    /// <summary>
    /// Grid overload; unlike the id-based overloads, the object type here is required and not
    /// nullable.
    /// </summary>
    BarButtonItem GetRemoveFromRepositoryButton(BarManager barManager, BulkCopyGridUserControl gridView, SharedObjectTypeEnum.ObjectType objectType);
    BarButtonItem GetEditLinksButton(BarManager barManager, MenuTree.DBTreeNode dbTreeNode);
    BarButtonItem GetEditTermRelationship(BarManager barManager, MenuTree.DBTreeNode dbTreeNode);
    BarButtonItem GetDuplicateObjectButton(BarManager barManager, MenuTree.DBTreeNode dbTreeNode);
    BarButtonItem GetEditLookupValuesButton(BarManager barManager, MenuTree.DBTreeNode dBTreeNode);
    BarButtonItem GetPreviewLookupButton(BarManager barManager, MenuTree.DBTreeNode dBTreeNode);
    BarButtonItem GetImportLookupValuesButton(BarManager barManager, MenuTree.DBTreeNode dBTreeNode);
    BarButtonItem GetRefreshItemButton(BarManager barManager, MenuTree.DBTreeNode invokingNode);
    BarButtonItem GetGoToObjectContextButton(BarManager barManager, MenuTree.DBTreeNode dbTreeNode);
    BarButtonItem GetGoToDataSourceButton(BarManager barManager, MenuTree.DBTreeNode dbTreeNode);
    BarButtonItem GetExpandAllButton(BarManager barManager, MenuTree.DBTreeNode invokingNode, MenuTree.Controls.MenuTreeList menuTreeList);
    BarButtonItem GetCollapseAllButton(BarManager barManager, MenuTree.DBTreeNode invokingNode, MenuTree.Controls.MenuTreeList menuTreeList);
}
