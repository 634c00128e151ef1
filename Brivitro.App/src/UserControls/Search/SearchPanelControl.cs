/*
 * Builds the search panel from plain WinForms controls and gives other code the typed text, the
 * results and the current selection. ResetSearchSupport clears the results and refills both
 * checked lists. Databases come from StaticData.UnitOfWork with every entry checked. Custom fields
 * come from BrivitroDesktop.CustomFieldsSupport, and earlier checks are kept by field id. Results
 * are replaced as a whole through SetResults.
 */
using Brivitro.App.Forms;
using Brivitro.App.Tools.Search;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Brivitro.App.UserControls.Search
{
    /// <summary>
    /// The search panel of the main window: the text to search for, the databases and custom
    /// fields to search in, and the list of results.
    /// </summary>
    public class SearchPanelControl : UserControl
    {
        private readonly TextBox searchTextBox;
        private readonly CheckedListBox databasesCheckedListBox;
        private readonly CheckedListBox customFieldsCheckedListBox;
        private readonly ListBox resultsListBox;

        public SearchPanelControl()
        {
            searchTextBox = new TextBox { Dock = DockStyle.Top, Name = "searchTextBox" };
            databasesCheckedListBox = new CheckedListBox { Dock = DockStyle.Top, Name = "databasesCheckedListBox", DisplayMember = "Title", CheckOnClick = true };
            customFieldsCheckedListBox = new CheckedListBox { Dock = DockStyle.Top, Name = "customFieldsCheckedListBox", DisplayMember = "Title", CheckOnClick = true };
            resultsListBox = new ListBox { Dock = DockStyle.Fill, Name = "resultsListBox" };
            // Double-clicking a result calls OpenCurrentlySelectedSearchRow, and does nothing
            // while BrivitroDesktop.MainControl is null.
            resultsListBox.DoubleClick += (s, e) => BrivitroDesktop.MainControl?.OpenCurrentlySelectedSearchRow();
            // WinForms docks the last-added control first, so the text box takes the top edge and
            // the two checked lists stack below it. The results list is added first so it fills
            // whatever space remains.
            Controls.Add(resultsListBox);
            Controls.Add(customFieldsCheckedListBox);
            Controls.Add(databasesCheckedListBox);
            Controls.Add(searchTextBox);
            Name = "SearchPanelControl";
        }

        public string SearchText => searchTextBox.Text;

        /// <summary>
        /// Items that are not ResultItem are skipped, and the list returned is a new one, so
        /// changing it leaves the list box alone.
        /// </summary>
        public List<ResultItem> Results => resultsListBox.Items.OfType<ResultItem>().ToList();

        public ResultItem SelectedResult => resultsListBox.SelectedItem as ResultItem;

        public void SetResults(IEnumerable<ResultItem> results)
        {
            resultsListBox.Items.Clear();
            resultsListBox.Items.AddRange(results.Cast<object>().ToArray());
        }

        /// <summary>
        /// Starts over after the repository was reloaded: no results, and the databases and custom
        /// fields read again.
        /// </summary>
        public void ResetSearchSupport()
        {
            resultsListBox.Items.Clear();
            RefreshSearchDatabases();
            RefreshSearchCustomFields();
        }

        /// <summary>Reads the custom fields again, keeping the ones that were checked.</summary>
        public void RefreshSearchCustomFields()
        {
            // The checked ids are collected before Clear drops the checked state. A field whose id
            // is among them is checked again, so a refresh keeps the user's choice by id.
            var checkedIds = customFieldsCheckedListBox.CheckedItems.OfType<DataProcessing.CustomFields.CustomFieldRowExtended>()
                .Select(x => x.CustomFieldId).ToHashSet();
            customFieldsCheckedListBox.Items.Clear();
            // Without custom fields support, the list stays empty.
            foreach (var field in BrivitroDesktop.CustomFieldsSupport?.Fields ?? new List<DataProcessing.CustomFields.CustomFieldRowExtended>())
            {
                customFieldsCheckedListBox.Items.Add(field, checkedIds.Contains(field.CustomFieldId));
            }
        }

        /// <summary>Reads the repository's databases again; all are searched.</summary>
        public void RefreshSearchDatabases()
        {
            databasesCheckedListBox.Items.Clear();
            // With no unit of work, the database list is left empty.
            if (StaticData.UnitOfWork == null)
            {
                return;
            }
            foreach (var database in StaticData.UnitOfWork.Database.GetData())
            {
                databasesCheckedListBox.Items.Add(database, true);
            }
        }

        public void ClearSearchSelectionIfAnyResults()
        {
            if (resultsListBox.Items.Count > 0)
            {
                resultsListBox.ClearSelected();
            }
        }
    }
}
