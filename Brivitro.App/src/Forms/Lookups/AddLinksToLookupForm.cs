using Brivitro.App.Classes.Synchronize.Lookups;
using Brivitro.App.DataProfiling.Services;
using Brivitro.App.Tools.Exceptions;
using Brivitro.CustomControls;
using Brivitro.Model.Data.Lookups;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Brivitro.App.Forms.Lookups
{
    /// <summary>
    /// Dialog that links columns to a lookup. The columns already linked are listed checked;
    /// typing in the search field lists other columns, which are linked by checking them and
    /// unlinked by clearing them. New links can bring the columns' current values into the lookup.
    /// </summary>
    public class AddLinksToLookupForm : BaseXtraForm
    {
        private const int SEARCH_DELAY_MILLISECONDS = 400;
        private const int MAX_SEARCH_RESULTS = 1000;

        private readonly IDataProfilingService dataProfilingService;
        private readonly IDataProfilingManagerService dataProfilingManagerService;

        private readonly TextBox searchTextBox;
        private readonly CheckedListBox columnsCheckedListBox;
        private readonly CheckBox withCurrentValuesCheckBox;
        private readonly Button saveButton;
        private readonly Button cancelButton;
        private readonly System.Windows.Forms.Timer searchTimer;

        private readonly Dictionary<int, LinkedColumnObjectExtended> columnsById = new Dictionary<int, LinkedColumnObjectExtended>();
        private readonly HashSet<int> initiallyLinkedColumnsIds = new HashSet<int>();
        private readonly HashSet<int> checkedColumnsIds = new HashSet<int>();
        private List<int> initialColumnsToBeLinkedIds = new List<int>();
        private CancellationTokenSource searchCancellationTokenSource;
        private LookupObject lookup;
        private bool isFillingList;

        public AddLinksToLookupForm(IDataProfilingService dataProfilingService, IDataProfilingManagerService dataProfilingManagerService)
        {
            this.dataProfilingService = dataProfilingService;
            this.dataProfilingManagerService = dataProfilingManagerService;

            Size = new Size(640, 520);
            MinimumSize = new Size(480, 400);
            MinimizeBox = false;
            ShowInTaskbar = false;

            searchTextBox = new TextBox { Name = "searchTextBox", Location = new Point(12, 12), Width = 600, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            columnsCheckedListBox = new CheckedListBox { Name = "columnsCheckedListBox", Location = new Point(12, 40), Size = new Size(600, 360), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right, CheckOnClick = true, DisplayMember = nameof(LinkedColumnObject.FullNameWithPathFormatted) };
            withCurrentValuesCheckBox = new CheckBox { Name = "withCurrentValuesCheckBox", Text = "Add current values of the newly linked columns from their databases", Location = new Point(12, 410), AutoSize = true, Anchor = AnchorStyles.Bottom | AnchorStyles.Left, Enabled = LookupsHelper.HasLicense };
            saveButton = new Button { Name = "saveButton", Text = "Save", Location = new Point(446, 444), Size = new Size(80, 26), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            cancelButton = new Button { Name = "cancelButton", Text = "Cancel", Location = new Point(532, 444), Size = new Size(80, 26), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { searchTextBox, columnsCheckedListBox, withCurrentValuesCheckBox, saveButton, cancelButton });
            CancelButton = cancelButton;

            searchTimer = new System.Windows.Forms.Timer { Interval = SEARCH_DELAY_MILLISECONDS };
            searchTimer.Tick += async (s, e) =>
            {
                searchTimer.Stop();
                await LoadColumnsAsync(searchTextBox.Text.Trim());
            };
            searchTextBox.TextChanged += (s, e) => { searchTimer.Stop(); searchTimer.Start(); };
            columnsCheckedListBox.ItemCheck += ColumnsCheckedListBox_ItemCheck;
            saveButton.Click += SaveButton_Click;
            Shown += async (s, e) => await LoadColumnsAsync(string.Empty);
            FormClosing += (s, e) =>
            {
                searchTimer.Stop();
                searchCancellationTokenSource?.Cancel();
            };
        }

        /// <summary>
        /// Sets the lookup to link columns to and the columns that are to be linked at once (for
        /// example the columns dropped on the lookup); null for none. An unknown lookup closes the
        /// dialog.
        /// </summary>
        public void SetParameters(int lookupId, IEnumerable<int> columnsToBeLinkedIds)
        {
            lookup = StaticData.UnitOfWork.Lookups.GetLookupById(lookupId);
            if (lookup == null)
            {
                App.Tools.MessageBoxes.GeneralMessageBoxesHandling.Show("Lookup does not exist in repository.", "Lookup does not exist",
                    MessageBoxButtons.OK, MessageBoxIcon.Error, null, 1, this);
                DialogResult = DialogResult.Abort;
                Close();
                return;
            }

            initialColumnsToBeLinkedIds = columnsToBeLinkedIds?.ToList() ?? new List<int>();
            checkedColumnsIds.UnionWith(initialColumnsToBeLinkedIds);
            Text = "Column links to the '" + lookup.Name + "' Lookup";
        }

        private async Task LoadColumnsAsync(string filter)
        {
            if (lookup == null)
            {
                return;
            }

            searchCancellationTokenSource?.Cancel();
            searchCancellationTokenSource = new CancellationTokenSource();
            var token = searchCancellationTokenSource.Token;

            try
            {
                bool loadOnlyLinked = string.IsNullOrEmpty(filter);
                var columns = await StaticData.UnitOfWork.Lookups.GetLinkableColumnsAsync(loadOnlyLinked, initialColumnsToBeLinkedIds, lookup.Id, filter,
                    loadOnlyLinked ? (int?)null : MAX_SEARCH_RESULTS, token);
                if (token.IsCancellationRequested)
                {
                    return;
                }

                var shownColumns = new List<LinkedColumnObjectExtended>();
                foreach (var column in columns.Where(x => x.ElementId.HasValue))
                {
                    if (!columnsById.TryGetValue(column.ElementId.Value, out var extended))
                    {
                        extended = ToExtended(column);
                        columnsById.Add(column.ElementId.Value, extended);
                        if (column.LookupId == lookup.Id)
                        {
                            initiallyLinkedColumnsIds.Add(column.ElementId.Value);
                            checkedColumnsIds.Add(column.ElementId.Value);
                        }
                    }
                    shownColumns.Add(extended);
                }

                // Columns checked earlier stay listed while another filter is shown.
                shownColumns.AddRange(checkedColumnsIds.Where(x => columnsById.ContainsKey(x) && !shownColumns.Any(y => y.ElementId == x))
                    .Select(x => columnsById[x]));

                FillList(shownColumns);
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, this);
            }
        }

        private void FillList(List<LinkedColumnObjectExtended> columns)
        {
            isFillingList = true;
            try
            {
                columnsCheckedListBox.Items.Clear();
                foreach (var column in columns.OrderBy(x => x.FullNameWithPathFormatted))
                {
                    columnsCheckedListBox.Items.Add(column, checkedColumnsIds.Contains(column.ElementId.Value));
                }
            }
            finally
            {
                isFillingList = false;
            }
        }

        private void ColumnsCheckedListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (isFillingList || columnsCheckedListBox.Items[e.Index] is not LinkedColumnObjectExtended column)
            {
                return;
            }

            if (e.NewValue == CheckState.Checked)
            {
                checkedColumnsIds.Add(column.ElementId.Value);
            }
            else
            {
                checkedColumnsIds.Remove(column.ElementId.Value);
            }
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            try
            {
                var addedColumnsIds = checkedColumnsIds.Where(x => !initiallyLinkedColumnsIds.Contains(x)).ToList();
                var removedColumnsIds = initiallyLinkedColumnsIds.Where(x => !checkedColumnsIds.Contains(x)).ToList();

                if (removedColumnsIds.Count > 0)
                {
                    StaticData.UnitOfWork.Lookups.LinkColumnsToLookup(null, removedColumnsIds);
                }

                if (addedColumnsIds.Count > 0)
                {
                    if (withCurrentValuesCheckBox.Checked)
                    {
                        var addedColumns = addedColumnsIds.Where(columnsById.ContainsKey).Select(x => columnsById[x]).ToList();
                        addedColumns.ForEach(x => x.LinkWithCurrentValues = true);
                        using var cancellationTokenSource = new CancellationTokenSource();
                        LookupsHelper.AddColumnsLinksWithCurrentValues(lookup, addedColumns, cancellationTokenSource, new ProgressWaitFormSettings
                        {
                            FormTitle = "Linking columns to Lookup...",
                            ButtonText = "Cancel",
                            CancellationTokenSource = cancellationTokenSource
                        }, this, new DefaultDesktopHandler(this), dataProfilingService, dataProfilingManagerService, out _);
                    }
                    else
                    {
                        StaticData.UnitOfWork.Lookups.LinkColumnsToLookup(lookup.Id, addedColumnsIds);
                    }
                }

                DialogResult = DialogResult.OK;
                Close();
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, this);
            }
        }

        private static LinkedColumnObjectExtended ToExtended(LinkedColumnObject column)
        {
            return new LinkedColumnObjectExtended
            {
                LookupId = column.LookupId,
                ObjectId = column.ObjectId,
                ObjectType = column.ObjectType,
                ObjectSubtype = column.ObjectSubtype,
                ObjectSource = column.ObjectSource,
                ObjectSchema = column.ObjectSchema,
                ObjectName = column.ObjectName,
                ObjectTitle = column.ObjectTitle,
                ObjectDocumentationId = column.ObjectDocumentationId,
                ObjectDocumentationTitle = column.ObjectDocumentationTitle,
                ObjectDocumentationType = column.ObjectDocumentationType,
                ObjectDocumentationClass = column.ObjectDocumentationClass,
                ContextShowSchema = column.ContextShowSchema,
                ElementId = column.ElementId,
                ElementType = column.ElementType,
                ElementSubtype = column.ElementSubtype,
                ElementSource = column.ElementSource,
                LinkedElementName = column.LinkedElementName,
                LastLookupSynchronizationDate = column.LastLookupSynchronizationDate,
                ValuesStatsCounter = column.ValuesStatsCounter,
                IsDeleted = column.IsDeleted
            };
        }
    }
}
