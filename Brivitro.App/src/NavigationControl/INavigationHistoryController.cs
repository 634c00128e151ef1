/*
 * Declares a navigation history for the tree: nodes are added, stepped through with back and
 * forward, or opened by index, and two parameterless events report changes. It keeps an upper
 * history, with its own index, and a full history as separate entry lists, each cleared by its own
 * call. Setup takes the editor control and the navigation controller. The remaining calls let the
 * history react to a repository change and to deleted objects or links.
 */
using System.Collections.Generic;
using Brivitro.App.MenuTree;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.UserControls.WindowControls;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Interfaces;

namespace Brivitro.App.NavigationControl
{
    public delegate void AfterNavigationHistoryChanged();
    public delegate void AfterUpperNavigationPerformed();

    public interface INavigationHistoryController
    {
        event AfterNavigationHistoryChanged NavigationHistoryChanged;
        event AfterUpperNavigationPerformed UpperNavigationPerformed;

        bool ForwardButtonEnabled { get; }
        bool BackButtonEnabled { get; }
        bool DropDownButtonEnabled { get; }
        bool NavigationInProgress { get; }

        List<NavigationHistoryEntry> UpperNavigationHistoryEntries { get; }
        List<NavigationHistoryEntry> FullNavigationHistoryEntries { get; }
        int UpperNavigationHistoryIndex { get; }

        void Setup(IMetadataEditorUserControl metadataEditorUserControl, INavigationController navigationController);
        void ClearUpperNavigationHistory();
        void ClearNavigationHistory();
        bool OpenNodeByIndex(int indexToOpen);
        void AddToHistory(DBTreeNode dbTreeNode);
        void GoForward();
        void GoBack();
        void RepositoryChanged();
        void ObjectsDeleted(IEnumerable<IObjectIdAndType> deletedObjects);
        void LinksDeleted(IEnumerable<LinkedObject> deletedLinks);
    }
}
