/*
 * Keeps two histories of visited tree nodes and drives back and forward navigation over one of
 * them. Every AddToHistory call appends to the full list. The upper list holds only the browsable
 * entries, newest at index 0, and UpperNavigationHistoryIndex marks the current entry, with larger
 * indices being older. GoBack, GoForward and OpenNodeByIndex open entries through the navigation
 * controller, and the NavigationInProgress flag keeps the resulting AddToHistory calls from
 * reshaping the upper list. Setup must run before any entry is opened, and deletion notices flag
 * matching entries so navigation skips them.
 */
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.MenuTree;
using System;
using System.Collections.Generic;
using System.Linq;
using Brivitro.App.UserControls.WindowControls;
using Brivitro.Helpers.Extensions;

namespace Brivitro.App.NavigationControl
{
    public class NavigationHistoryController : INavigationHistoryController
    {
        /// <summary>
        /// Appended on every AddToHistory call, even when the upper list ignores the visit; when
        /// both lists get an entry, they share the same object.
        /// </summary>
        private readonly List<NavigationHistoryEntry> fullHistory = new List<NavigationHistoryEntry>();
        /// <summary>
        /// Newest first: index 0 is the latest visit, so going back moves toward higher indices.
        /// </summary>
        private readonly List<NavigationHistoryEntry> upperHistory = new List<NavigationHistoryEntry>();
        private IMetadataEditorUserControl metadataEditorUserControl;
        private INavigationController navigationController;

        public event AfterNavigationHistoryChanged NavigationHistoryChanged;
        public event AfterUpperNavigationPerformed UpperNavigationPerformed;

        /// <summary>
        /// Forward means toward newer entries, so the current position must be above index 0.
        /// </summary>
        public bool ForwardButtonEnabled => upperHistory.Count > 0 && UpperNavigationHistoryIndex > 0;
        /// <summary>
        /// Back is possible until the current position is the last, oldest entry; with 3 entries
        /// and index 2 it is disabled.
        /// </summary>
        public bool BackButtonEnabled => upperHistory.Count > 0 && upperHistory.Count != UpperNavigationHistoryIndex + 1;
        public bool DropDownButtonEnabled => upperHistory.Count > 0;
        public bool NavigationInProgress { get; private set; }

        public List<NavigationHistoryEntry> UpperNavigationHistoryEntries => upperHistory;
        public List<NavigationHistoryEntry> FullNavigationHistoryEntries => fullHistory;
        public int UpperNavigationHistoryIndex { get; private set; }

        public void Setup(IMetadataEditorUserControl metadataEditorUserControl, INavigationController navigationController)
        {
            this.metadataEditorUserControl = metadataEditorUserControl;
            this.navigationController = navigationController;
        }

        public void ClearUpperNavigationHistory()
        {
            upperHistory.Clear();
            UpperNavigationHistoryIndex = 0;
            NavigationHistoryChanged?.Invoke();
        }

        public void ClearNavigationHistory()
        {
            fullHistory.Clear();
        }

        public void RepositoryChanged()
        {
            ClearNavigationHistory();
            ClearUpperNavigationHistory();
        }

        /// <summary>
        /// Any exception in here is swallowed, so a failed recording leaves the caller unaffected.
        /// </summary>
        public void AddToHistory(DBTreeNode dbTreeNode)
        {
            try
            {
                var newEntry = new NavigationHistoryEntry(dbTreeNode);

                fullHistory.Add(newEntry);

                // The visit still counts in fullHistory, but the upper list is left alone while
                // one of its entries is being opened, or when there is no node data to return to.
                if (NavigationInProgress || dbTreeNode == null || dbTreeNode.GetNodeData() == null)
                    return;

                // Selecting the entry already shown at the top again changes nothing, so repeated
                // selection of the same node adds no duplicate.
                if (upperHistory.Any() && UpperNavigationHistoryIndex == 0 && upperHistory[0].NodeData.Equals(dbTreeNode.GetNodeData()))
                    return;

                // Visiting something new from an older position drops the newer entries above it;
                // with index 2, entries 0 and 1 are removed and the current entry becomes the top.
                upperHistory.RemoveRange(0, UpperNavigationHistoryIndex);
                UpperNavigationHistoryIndex = 0;

                // After the trim, the new entry is inserted only if the top does not already hold
                // the same node data, compared here with the != operator.
                if (!upperHistory.Any() || upperHistory[0].NodeData != dbTreeNode.GetNodeData())
                    upperHistory.Insert(0, newEntry);

                NavigationHistoryChanged?.Invoke();
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Opens the upper-history entry at indexToOpen, which must be a valid index, and returns
        /// whether the navigation controller could open it. On failure the entry is flagged so
        /// later back and forward moves skip it, and the current position stays unchanged.
        /// </summary>
        public bool OpenNodeByIndex(int indexToOpen)
        {
            // Set before opening so that the AddToHistory call caused by the open does not trim or
            // extend the upper list.
            NavigationInProgress = true;
            bool isDrawingSuspended = metadataEditorUserControl.SuspendDrawing();

            var entryToOpen = upperHistory[indexToOpen];
            var result = navigationController.OpenNodeByNodeData(entryToOpen.NodeData);

            if (!result)
            {
                entryToOpen.ObjectCouldNotBeOpened = true;
            }
            else
            {
                UpperNavigationHistoryIndex = indexToOpen;
            }

            // Drawing is resumed only if this call was the one that suspended it.
            if (isDrawingSuspended)
            {
                metadataEditorUserControl.ResumeDrawing();
            }
            NavigationInProgress = false;
            return result;
        }

        /// <summary>
        /// Opens the nearest newer entry that is not flagged as unopenable. For example, from index
        /// 3 with entry 2 flagged, entry 1 is opened. If every newer entry is flagged, item ends at
        /// -1 and nothing happens. UpperNavigationPerformed is raised whether or not the open
        /// succeeded.
        /// </summary>
        public void GoForward()
        {

            if (!ForwardButtonEnabled || NavigationInProgress)
                return;

            int item = UpperNavigationHistoryIndex;
            NavigationHistoryEntry entry = null;

            do
            {
                --item;
                if (item < 0) break;

                entry = UpperNavigationHistoryEntries[item];
            }
            while (entry != null && entry.ObjectCouldNotBeOpened);

            if (item >= 0)
            {
                OpenNodeByIndex(item);
                UpperNavigationPerformed?.Invoke();
            }
        }

        /// <summary>
        /// Mirror of GoForward toward older entries: item climbs from the current index, and
        /// reaching upperHistory.Count means every older entry is flagged, so nothing is opened.
        /// </summary>
        public void GoBack()
        {
            if (!BackButtonEnabled || NavigationInProgress)
                return;

            int item = UpperNavigationHistoryIndex;
            NavigationHistoryEntry entry = null;

            do
            {
                ++item;
                if (upperHistory.Count <= item) break;

                entry = UpperNavigationHistoryEntries[item];
            }
            while (entry != null && entry.ObjectCouldNotBeOpened);

            if (upperHistory.Count > item)
            {
                OpenNodeByIndex(item);
                UpperNavigationPerformed?.Invoke();
            }
        }

        /// <summary>
        /// Flags history entries whose object, container or linkable container is among the deleted
        /// objects; failures are swallowed.
        /// </summary>
        public void ObjectsDeleted(IEnumerable<Model.Data.Interfaces.IObjectIdAndType> deletedObjects)
        {
            try
            {
                // Keys take the form "Id_Type", and MarkDeletedObjects builds the same shape from
                // each entry's node data.
                var deletedObjectsHashSet = deletedObjects.Select(x => $"{x.ObjectId}_{x.ObjectType}").ToHashSet();
                MarkDeletedObjects(deletedObjectsHashSet, fullHistory);
                MarkDeletedObjects(deletedObjectsHashSet, upperHistory);
            }
            catch
            {
                // do nothing
            }
        }

        public void LinksDeleted(IEnumerable<Model.Data.Common.Objects.LinkedObject> deletedLinks)
        {
            try
            {
                // Link keys add the parent id and type, so only an entry reached through that
                // exact parent is flagged.
                var deletedLinksHashSet = deletedLinks.Select(
                    x => $"{x.LinkedObjectId}_{x.LinkedObjectType}_{x.ParentId}_{x.ParentObjectType}")
                .ToHashSet();
                MarkDeletedLinks(deletedLinksHashSet, fullHistory);
                MarkDeletedLinks(deletedLinksHashSet, upperHistory);
            }
            catch
            {
                // do nothing
            }
        }

        /// <summary>
        /// Builds one four-part key per entry from its own id and type plus its linkable container
        /// id and type, and flags the entry if that key is a deleted link.
        /// </summary>
        private void MarkDeletedLinks(HashSet<string> deletedLinksHashSet, List<NavigationHistoryEntry> navigationHistoryEntries)
        {
            if (navigationHistoryEntries == null)
                return;

            foreach (var entry in navigationHistoryEntries)
            {
                var nodeHashSet = $"{entry.NodeData.Id}_{entry.NodeData.Type.TypeToString()}" +
                    $"_{entry.NodeData.LinkableContainerId}_{entry.NodeData.LinkableContainerType?.TypeToString()}";
                if (deletedLinksHashSet.Contains(nodeHashSet))
                {
                    entry.ObjectCouldNotBeOpened = true;
                }
            }
        }

        /// <summary>
        /// Checks three keys per entry in turn: the node itself, then its container, then its
        /// linkable container. A match on any one flags the entry, and entries without node data
        /// are skipped.
        /// </summary>
        private void MarkDeletedObjects(HashSet<string> deletedObjectsHashSet, List<NavigationHistoryEntry> navigationHistoryEntries)
        {
            if (navigationHistoryEntries == null)
                return;

            foreach (var entry in navigationHistoryEntries)
            {
                if (entry?.NodeData == null)
                    continue;

                string nodeHashSet = $"{entry.NodeData.Id}_{entry.NodeData.Type.TypeToString()}";
                if (deletedObjectsHashSet.Contains(nodeHashSet))
                {
                    entry.ObjectCouldNotBeOpened = true;
                }
                else
                {
                    string containerHashSet = $"{entry.NodeData.ContainerId}_{entry.NodeData.ContainerType?.TypeToString()}";
                    if (deletedObjectsHashSet.Contains(containerHashSet))
                    {
                        entry.ObjectCouldNotBeOpened = true;
                    }
                    else
                    {
                        string linkableContainerHashSet = $"{entry.NodeData.LinkableContainerId}_{entry.NodeData.LinkableContainerType?.TypeToString()}";
                        if (deletedObjectsHashSet.Contains(linkableContainerHashSet))
                        {
                            entry.ObjectCouldNotBeOpened = true;
                        }
                    }
                }
            }
        }
    }
}
