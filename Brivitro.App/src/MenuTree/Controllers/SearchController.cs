/*
 * Static pass-throughs that forward refreshes of custom fields and databases and the clearing of
 * search selection to the desktop form's SearchPanel, with no logic of their own.
 */
using Brivitro.Helpers.Extensions;
using System.Windows.Forms;

namespace Brivitro.App.MenuTree.Controllers
{
	public static class SearchController
	{
		public static void RefreshSearchCustomFields()
		{
			App.Forms.BrivitroDesktop.SearchPanel.RefreshSearchCustomFields();
		}

		public static void RefreshSearchDatabases()
		{
			App.Forms.BrivitroDesktop.SearchPanel.RefreshSearchDatabases();
		}

		public static void ClearSearchSelectionIfAnyResults()
		{
			App.Forms.BrivitroDesktop.SearchPanel.ClearSearchSelectionIfAnyResults();
		}
	}
}
