using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.App.MenuTree;

namespace Brivitro.App.UserControls.ObjectBrowser
{
    /// <summary>
    /// Keeps the list of objects the object browser proposes for the tree node it was opened on:
    /// the objects of the given documentations, or of all documentations with
    /// ShowObjectsFromAllDbs. Subclasses decide which objects may be proposed.
    /// </summary>
    public class ObjectBrowserManager
    {
        /// <summary>
        /// Cancels the repository queries of a running reload.
        /// </summary>
        protected CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();

        protected DBTreeNode currentObjectTreeNode;

        public List<ObjectBrowserItem> ProposedObjects { get; protected set; } = new List<ObjectBrowserItem>();

        public bool ShowObjectsFromAllDbs { get; set; }

        public DBTreeNode CurrentObjectTreeNode => currentObjectTreeNode;

        public virtual void SetCurrentObjectTreeNode(DBTreeNode node)
        {
            currentObjectTreeNode = node;
        }

        protected virtual bool IsObjectAllowedAsProposed(ObjectBrowserItem objectBrowserItem)
        {
            return objectBrowserItem != null;
        }

        /// <summary>
        /// Reads the proposed objects again; with no tree node there are none.
        /// </summary>
        public virtual void ReloadObjects(List<int> databaseIDs)
        {
            ProposedObjects = new List<ObjectBrowserItem>();
            if (currentObjectTreeNode == null)
            {
                return;
            }

            var items = ShowObjectsFromAllDbs
                ? StaticData.UnitOfWork.ObjectBrowser.GetObjectsForObjectBrowser((int?)null)
                : StaticData.UnitOfWork.ObjectBrowser.GetObjectsForObjectBrowser(databaseIDs ?? new List<int>());
            SetProposedObjects(items);
        }

        /// <summary>
        /// Like ReloadObjects, reading in the background; a reload started later cancels this one,
        /// whose results are then dropped.
        /// </summary>
        public virtual async Task ReloadObjectsAsync(List<int> databaseIDs)
        {
            CancelReload();
            var source = cancellationTokenSource = new CancellationTokenSource();
            ProposedObjects = new List<ObjectBrowserItem>();
            if (currentObjectTreeNode == null)
            {
                return;
            }

            var items = ShowObjectsFromAllDbs
                ? await StaticData.UnitOfWork.ObjectBrowser.GetObjectsForObjectBrowserAsync(source, (int?)null)
                : await StaticData.UnitOfWork.ObjectBrowser.GetObjectsForObjectBrowserAsync(source, databaseIDs ?? new List<int>());
            if (source.IsCancellationRequested)
            {
                return;
            }
            SetProposedObjects(items);
        }

        public void CancelReload()
        {
            if (!cancellationTokenSource.IsCancellationRequested)
            {
                cancellationTokenSource.Cancel();
            }
        }

        private void SetProposedObjects(IEnumerable<ObjectBrowserItem> items)
        {
            ProposedObjects = (items ?? Enumerable.Empty<ObjectBrowserItem>()).Where(IsObjectAllowedAsProposed).ToList();
            ProposedObjects.ForEach(x => x.SetParentDatabase(currentObjectTreeNode?.ContainerId));
        }
    }
}
