/*
 * Drives a right-click menu on the data-sources tree in place of the tree's own menu. SetupEvents
 * blocks the built-in PopupMenuShowing and listens for MouseDown. A right-click runs a hit test
 * and, when the node under the cursor holds an ISchedulerTaskTreeRow, rebuilds the menu from new
 * items and shows it at the cursor. Add tasks always appears and raises AddTasksEvent with the ids
 * of the selected database rows; Expand all and Collapse all appear only for a folder node with
 * children.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Brivitro.App.Tools.UI;
using Brivitro.App.Scheduler.Models;
using Brivitro.App.Scheduler.Forms;
using System.Drawing;

namespace Brivitro.App.Scheduler.Controllers
{
	public class SchedulerDataSourcesPopupMenuController
	{
		private readonly PopupMenu popupMenu;
		private readonly BarManager barManager;
		private readonly TreeList treeList;

		public event AddTasksAsyncEventHandler AddTasksEvent;

		public SchedulerDataSourcesPopupMenuController(PopupMenu popupMenu, BarManager barManager, TreeList treeList)
		{
			this.popupMenu = popupMenu;
			this.barManager = barManager;
			this.treeList = treeList;
		}

		public void SetupEvents()
		{
			this.treeList.MouseDown += TreeList_MouseDown;

			this.treeList.PopupMenuShowing += TreeList_BlockPopupMenu;
		}

		private void TreeList_BlockPopupMenu(object sender, PopupMenuShowingEventArgs e)
		{
			try
			{
				// Setting Allow to false suppresses the tree's built-in menu, so only the menu
				// built on MouseDown appears.
				e.Allow = false;
			}
			catch
			{ }
		}

		private void TreeList_MouseDown(object sender, MouseEventArgs e)
		{
			try
			{
				if (e.Button != MouseButtons.Right)
					return;
				
				this.PopupMenuShowing(e.Location);
			}
			catch
			{ }
		}

		private void PopupMenuShowing(Point location)
		{
			try
			{
				var hit = this.treeList.CalcHitInfo(location);
				
				// A click on empty space gives no node, so the record check fails and nothing is
				// shown.
				if (this.treeList.GetDataRecordByNode(hit.Node) is not ISchedulerTaskTreeRow dataNode)
					return;

				// Items are created anew on every opening, so the old links are cleared first.
				this.popupMenu.ClearLinks();
				this.TryAddAddTasksMenuItem();
				this.TryAddExpandCollapseMenuItems(hit, dataNode);
				// ShowPopup takes screen coordinates, hence Cursor.Position; the hit-test point
				// above is in the tree's client coordinates.
				this.popupMenu.ShowPopup(Cursor.Position);
			}
			catch{ }
		}

		private void TryAddAddTasksMenuItem()
		{
			var addTasksMenuItem = new BarButtonItem(this.barManager, "Add tasks");
			
			addTasksMenuItem.ImageOptions.Image = Resources.Resources.add_16;
			// The ids are collected when the item is clicked, from the tree's selection at that
			// moment, not when the menu opened; the list is empty when no DatabaseTasksTreeRow is
			// selected.
			addTasksMenuItem.ItemClick += (_, _) => this.AddTasksEvent?.Invoke(this.GetSelectedDatabaseUnsubscribedByTaskRowId());
			
			PopupMenus.InsertButtonIfNotNull(this.popupMenu, addTasksMenuItem);
		}

		private void TryAddExpandCollapseMenuItems(TreeListHitInfo hit, ISchedulerTaskTreeRow dataNode)
		{
			if (dataNode is not TasksFolderTreeRow || (hit?.Node?.HasChildren != true))
				return;

			var expandMenuItem = new BarButtonItem(this.barManager, "Expand all");
			
			expandMenuItem.ImageOptions.Image = Resources.Resources.expand_all_16;
			// The lambdas capture hit, so they act on the node that was right-clicked when this
			// menu was built.
			expandMenuItem.ItemClick += (_, _) => hit.Node?.ExpandAll();

			PopupMenus.InsertButtonIfNotNull(this.popupMenu, expandMenuItem);
			// Runs with Expand all as the last inserted item, so the group start falls between Add
			// tasks and the expand pair.
			PopupMenus.StartGroupBeforeLastItem(this.popupMenu);

			var collapseMenuItem = new BarButtonItem(this.barManager, "Collapse all");
			
			collapseMenuItem.ImageOptions.Image = Resources.Resources.collapse_all_16;
			collapseMenuItem.ItemClick += (_, _) => hit.Node?.CollapseAll();

			PopupMenus.InsertButtonIfNotNull(this.popupMenu, collapseMenuItem);
		}

		private List<int> GetSelectedDatabaseUnsubscribedByTaskRowId()
		{
			List<int> keys = new List<int>();

			foreach (TreeListNode node in this.treeList.Selection)
			{
				// Folders and other row kinds are skipped; only DatabaseTasksTreeRow ids are
				// returned.
				if (this.treeList.GetDataRecordByNode(node) is not DatabaseTasksTreeRow current)
					continue;

				keys.Add(current.Id);
			}

			return keys;
		}
	}
}
