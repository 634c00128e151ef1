/*
 * Shows a dashboard tree list of progress rows for assigning one custom field to objects. The
 * column captions are fixed text, and the tooltips are built from the field's title. The
 * constructor wires the hyperlink click handler, stores the field and then sets the captions.
 * Setup binds the given rows and hides the suggestions column. Clicking a row's link opens the
 * assign-to-objects navigation node for the focused row.
 */
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using Brivitro.App.StewardHub.Controllers;
using Brivitro.App.StewardHub.Enums;
using Brivitro.App.StewardHub.Interfaces;
using Brivitro.App.StewardHub.Models;
using Brivitro.Shared.Enums;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.CustomFields;
using System;
using System.Collections.Generic;

namespace Brivitro.App.StewardHub.Controls.InfoPanels
{
	public class DashboardItemAssignedToCFObjectsSummary : DashboardItemTreeListSummaryBase
	{
		private readonly CustomFieldObject customField;

		public DashboardItemAssignedToCFObjectsSummary(IStewardHubNavigationController stewardHubNavigationController, CustomFieldObject customField) : base(stewardHubNavigationController)
		{
			this.repositoryItemHyperLinkEdit.OpenLink += repositoryItemHyperLinkEdit_OpenLink;
			this.customField = customField;
			// This call must come after the field is stored, because InitTooltips reads
			// customField.Title.
			InitTooltips();
		}

		public override void Setup(List<IStewardHubDashboardProgressRow> rows)
		{
			// Wrapping these changes in BeginUpdate and EndUpdate lets the tree redraw once rather
			// than once per change.
			treeList.BeginUpdate();
			suggestionsTreeListColumn.Visible = false;
			treeList.DataSource = rows;
			treeList.EndUpdate();
		}

		private void InitTooltips()
		{
			progressTreeListColumn.Caption = "Assigning progress";
			notLinkedCountTreeListColumn.Caption = "Remains unassigned";
			hyperlinkTreeListColumn.Caption = "Assign";
			hyperlinkTreeListColumn.MinWidth = 50;
			progressTreeListColumn.ToolTip = $"Percentage of objects with assigned {customField.Title}";
			notLinkedCountTreeListColumn.ToolTip = $"Number of objects without assigned {customField.Title}";
			hyperlinkTreeListColumn.ToolTip = $"Assign {customField.Title} to objects";
		}

		private void TreeList_GetStateImage(object sender, GetStateImageEventArgs e)
		{
			try
			{
				AssignedToCFProgressObjectRow row = treeList.GetDataRecordByNode(e.Node) as AssignedToCFProgressObjectRow;
				if (row != null)
				{
					e.NodeImageIndex = row.ImageIndex;
				}
			}
			catch
			{
				e.NodeImageIndex = -1;
			}
		}

		async void repositoryItemHyperLinkEdit_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
		{
			try
			{
				AssignedToCFProgressObjectRow row = treeList.GetFocusedRow() as AssignedToCFProgressObjectRow;
				if (row != null)
				{
					int datbaseId = row.DatabaseId;
					// Databases and connections pass an empty type, and other objects pass their
					// type text, so a Database row sends an empty string with its DatabaseId.
					string type = row.ObjectType == ObjectType.Database || row.ObjectType == ObjectType.Connection
						? string.Empty
						: row.ObjectType.TypeToString();
					// This is set before the await, because an async void handler returns to the
					// editor at its first await.
					e.Handled = true;
					await stewardHubNavigationController.OpenNodeParametrizedAsync(StewardHubNavigationNodeCodeEnum.NavigationNodeCode.UserCFAssignToObjects, customField.CustomFieldId.ToString(), (type, datbaseId));
				}
				// The link is also marked handled when no matching row is focused.
				e.Handled = true;
			}
			catch
			{
			}
		}
	}
}
