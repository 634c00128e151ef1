/*
 * Matches imported glossary-entry rows against the glossary's existing terms and sets up the grid
 * editors used to review them. The constructor loads the term types and the glossary's terms once.
 * Those lists feed the type combo box, the parent suggestions and the matching in SetExistingData.
 * Matching compares title and type, optionally narrowed by parent title and type, and records on
 * the row either the matched term's id, description and custom fields or an error. The
 * parent-title column's button pops up the parents of terms that share the row's title and type,
 * and picking one writes that parent's title and type back into the row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Brivitro.App.ImportDescriptions.Tools;
using Brivitro.App.ImportDescriptions.Tools.Fields;
using Brivitro.Resources;
using Brivitro.Shared.Tools.Utils;
using Brivitro.Model.Data.Glossary;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using Brivitro.App.UserControls;
using Brivitro.Helpers.Extensions;
using Brivitro.App.Tools;
using Brivitro.App.UserControls.MetadataEditorUserControlFeatures;

namespace Brivitro.App.ImportDescriptions.Processing.DataToImport
{
    public class ImportGlossaryEntriesProcessor : ImportProcessorBase<GlossaryEntryImportDataModel>
    {
        /// <summary>
        /// Maps each column caption to a model property name; PrepareRegularColumnField and
        /// ShouldCheckExisting handle exactly these four property names.
        /// </summary>
        protected override Dictionary<string, string> RegularGridColumns { get; } = new Dictionary<string, string>
        {
            { "Entry title", "EntryTitle" },
            { "Entry type", "EntryType" },
            { "Parent entry title", "ParentEntryTitle" },
            { "Parent entry type", "ParentEntryType" }
        };
        protected override List<string> StatusGridColumns { get; } = new List<string> { "StatusImage" };

        private readonly RepositoryItemImageComboBox entryTypeRepositoryItemComboBox;
        private readonly RepositoryItemButtonEdit parentTitleRepositoryItemButtonEdit;
        /// <summary>
        /// Term type titles ordered by TermTypeId, handed to ValidateData to check the row's type
        /// values.
        /// </summary>
        private readonly List<string> validEntryTypeTitles;
        private readonly PopupMenu suggestedParentsPopupMenu;
        /// <summary>
        /// Filled once in the constructor and not reloaded anywhere in this class, so terms created
        /// after construction are neither matched nor suggested.
        /// </summary>
        private readonly List<TermObject> allEntries;

        public ImportGlossaryEntriesProcessor(int glossaryId, List<FieldDefinition> fieldDefinitions,
            CustomGridUserControl dataGridView)
            : base(glossaryId, fieldDefinitions, dataGridView, "glossary entry", "glossary entries")
        {
            var glossaryTermTypes = StaticData.UnitOfWork.GlossaryTermTypes.GetTermTypes();
            validEntryTypeTitles = glossaryTermTypes
                .OrderBy(x => x.TermTypeId)
                .Select(x => x.Title)
                .ToList();

            // Each item shows a type title and uses the image at index IconId - 1 in
            // TermIconsSmall, so a type with IconId 1 gets the first image.
            var imageComboBoxItems = glossaryTermTypes.Select(x => new ImageComboBoxItem(x.Title, x.Title,
                x.IconId - 1)).ToList();
            // A blank first item with image -1, together with AllowNullInput, lets a type cell be
            // left empty, which matters for the optional parent type.
            imageComboBoxItems.Insert(0, new ImageComboBoxItem(" ", -1));
            // DropDownRows is capped at ten: with 4 term types the list shows 4 rows, and with 25
            // it shows 10 and scrolls.
            entryTypeRepositoryItemComboBox = new RepositoryItemImageComboBox
            {
                SmallImages = GlossaryClassSupport.TermIconsSmall,
                DropDownRows = Math.Min(10, glossaryTermTypes.Count),
                AllowNullInput = DefaultBoolean.True
            };
            entryTypeRepositoryItemComboBox.Items.AddRange(imageComboBoxItems);

            parentTitleRepositoryItemButtonEdit = new RepositoryItemButtonEdit();
            // Clicking the parent-title button builds and shows the parent suggestion menu for the
            // focused row.
            parentTitleRepositoryItemButtonEdit.ButtonClick += ParentTitleRepositoryItemButtonEdit_ButtonClick;

            // The popup needs a BarManager bound to the form hosting the grid; the
            // null-conditional chain leaves Form null when the grid or its form is missing.
            suggestedParentsPopupMenu = new PopupMenu
            {
                Manager = new BarManager
                {
                    Form = dataGridView?.GridControl?.FindForm(),
                    HtmlImages = IconsSupport.HtmlImages
                },
                DrawMenuSideStrip = DefaultBoolean.False
            };

            allEntries = StaticData.UnitOfWork.Term.GetAllTermsByGlossary(ContainerId);
        }

        private void ParentTitleRepositoryItemButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            try
            {
                // Without an active editor there is no cell to anchor the menu under, so nothing
                // is shown.
                if (DataGridView.ActiveEditor == null)
                {
                    return;
                }

                // Anchors the menu at the editor's left edge, just below its bottom.
                var popupMenuShowPoint = new Point(DataGridView.ActiveEditor.Location.X,
                    DataGridView.ActiveEditor.Location.Y + DataGridView.ActiveEditor.Size.Height);
                // Items from the previous click are dropped so suggestions never pile up across
                // clicks.
                suggestedParentsPopupMenu.ItemLinks.Clear();

                var focusedRow = DataGridView.GetFocusedRow();

                if (focusedRow is not GlossaryEntryImportDataModel model)
                {
                    return;
                }

                // Collects the parent ids of existing terms that have a parent and match the row's
                // title exactly and its type ignoring case; terms without a parent contribute
                // nothing.
                var possibleParentsIds = allEntries
                    .Where(term => term.ParentId.HasValue && term.Title == model.EntryTitle &&
                         term.TypeTitle.Equals(model.EntryType, StringComparison.OrdinalIgnoreCase))
                    .Select(term => term.ParentId);

                var foundParents = allEntries
                    .Where(term => possibleParentsIds.Contains(term.Id));

                // A disabled placeholder keeps the menu from opening empty when no candidate
                // parent exists.
                if (!foundParents.Any())
                {
                    var noParentsBarButtonItem = new BarButtonItem { Caption = "(No parents found)", Enabled = false };
                    suggestedParentsPopupMenu.ItemLinks.Add(noParentsBarButtonItem);
                }

                foreach (var foundParent in foundParents)
                {
                    // The caption uses HTML to place the parent type's icon before its title, and
                    // Tag carries the term so the click handler can read its title and type.
                    var barButtonItem = new BarButtonItem
                    {
                        AllowHtmlText = DefaultBoolean.True,
                        Caption = $"<image={IconsSupport.GetImageKey(GlossaryClassSupport.GetTermIcon(foundParent.TypeIconId, true))};" +
                                  $"align=center> {foundParent.Title}",
                        Tag = foundParent
                    };
                    barButtonItem.ItemClick += ParentSuggestionBarButtonItem_ItemClick;
                    suggestedParentsPopupMenu.ItemLinks.Add(barButtonItem);
                }
                
                Brivitro.App.Tools.UI.Grids.ShowPopupMenu(suggestedParentsPopupMenu, DataGridView.GridControl.FocusedView, popupMenuShowPoint);
            }
            catch
            {
                // ignored
            }
        }

        private void ParentSuggestionBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Bails out if focus has moved off an import row, or if the clicked item carries
                // no term, such as the disabled placeholder.
                if (DataGridView.GetFocusedRow() is not GlossaryEntryImportDataModel model ||
                    e?.Item as BarButtonItem is not { } barButtonItem ||
                    barButtonItem.Tag is not TermObject foundParent)
                {
                    return;
                }

                model.ParentEntryTitle = foundParent.Title;
                model.ParentEntryType = foundParent.TypeTitle;

                // Redraws the focused row so the new parent values appear, then reports the
                // ParentEntryTitle change through CheckValueChanged.
                DataGridView.RefreshRow(DataGridView.FocusedRowHandle);
                CheckValueChanged(model, "ParentEntryTitle");
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Copies the raw cell text into the matching property without validation; false tells the
        /// caller the field name is not one of the four regular columns.
        /// </summary>
        protected override bool PrepareRegularColumnField(GlossaryEntryImportDataModel rowModel,
            string fieldDataString, string columnFieldName)
        {
            switch (columnFieldName)
            {
                case "EntryTitle":
                    rowModel.EntryTitle = fieldDataString;
                    return true;
                case "EntryType":
                    rowModel.EntryType = fieldDataString;
                    return true;
                case "ParentEntryTitle":
                    rowModel.ParentEntryTitle = fieldDataString;
                    return true;
                case "ParentEntryType":
                    rowModel.ParentEntryType = fieldDataString;
                    return true;
                default:
                    return false;
            }
        }

        protected override GridColumn GetRegularGridColumn(ref int visibleIndex, string caption, string fieldName)
        {
            var regularGridColumn = base.GetRegularGridColumn(ref visibleIndex, caption, fieldName);
            // Both type columns share one combo box, so entry type and parent type offer the same
            // list of term types.
            if (fieldName == "ParentEntryType" || fieldName == "EntryType")
            {
                regularGridColumn.ColumnEdit = entryTypeRepositoryItemComboBox;
            }
            if (fieldName == "ParentEntryTitle")
            {
                regularGridColumn.ColumnEdit = parentTitleRepositoryItemButtonEdit;
            }
            // The two parent columns get a question-mark icon and a tooltip explaining that they
            // are optional.
            if (fieldName == "ParentEntryType" || fieldName == "ParentEntryTitle")
            {
                regularGridColumn.ImageOptions.Alignment = StringAlignment.Far;
                regularGridColumn.ImageOptions.Image = Brivitro.Resources.Resources.question_16;
                regularGridColumn.ToolTip = "This column is optional. Provide the parent's info if you have " +
                                            "multiple entries with the same name and type in the glossary.";
            }
            return regularGridColumn;
        }

        protected override bool ShouldCheckExisting(string fieldName) =>
            fieldName == "EntryTitle" || fieldName == "EntryType" || fieldName == "ParentEntryTitle" ||
            fieldName == "ParentEntryType";

        /// <summary>
        /// Cancellation is checked before each row, so rows processed before a cancel keep their
        /// results and the remaining rows are left untouched.
        /// </summary>
        protected override void SetExistingData(BackgroundWorker backgroundWorker)
        {
            foreach (var rowModel in Models)
            {
                if (backgroundWorker.CancellationPending)
                {
                    return;
                }

                SetExistingData(rowModel);
            }
        }

        protected override void SetExistingData(GlossaryEntryImportDataModel model)
        {
            if (model == null)
            {
                return;
            }
            // Clears results from any earlier pass so stale ids or errors never survive a re-check
            // after an edit.
            model.ClearData();

            // Rows that fail validation stop here and get no lookup.
            if (!model.ValidateData(validEntryTypeTitles))
            {
                return;
            }

            // The title must match exactly, including case, while the type ignores case: a row
            // "Customer"/"term" matches a stored "Customer"/"Term", but "customer"/"Term" does
            // not.
            var foundEntries = allEntries
                .Where(term => term.Title == model.EntryTitle && term.TypeTitle.Equals(model.EntryType, StringComparison.OrdinalIgnoreCase))
                .ToList();
            
            if (!foundEntries.Any())
            {
                model.VerificationResult = Result.Error(nameof(model.EntryTitle), "Entry not found.");
                return;
            }

            if (!string.IsNullOrWhiteSpace(model.ParentEntryTitle))
            {
                // A blank parent type accepts any type, so a parent title alone can pick out the
                // parent; the query is lazy and is evaluated by the checks that follow.
                var parentEntriesIds = allEntries
                    .Where(term => term.Title == model.ParentEntryTitle &&
                                   (string.IsNullOrWhiteSpace(model.ParentEntryType) ||
                                    term.TypeTitle.Equals(model.ParentEntryType, StringComparison.OrdinalIgnoreCase)))
                    .Select(term => term.TermId);

                // A parent title that names no existing term is reported as its own error,
                // separate from the entry lookup.
                if (parentEntriesIds.IsNullOrEmpty())
                {
                    model.VerificationResult = Result.Error(nameof(model.ParentEntryTitle), "Parent not found.");
                    return;
                }

                // When a parent title is given, only entries whose ParentId matches one of the
                // found parent ids survive; this is what resolves entries sharing a title and
                // type. An empty result here sets an error on the row.
                foundEntries = foundEntries.Where(foundEntry => parentEntriesIds.Contains(foundEntry.ParentId)).ToList();

                if (!foundEntries.Any())
                {
                    model.VerificationResult = Result.Error(nameof(model.ParentEntryTitle), "Entry not found under the given parent.");
                    return;
                }
            }

            // Exactly one match fills the current description, custom fields and target id; more
            // than one match sets an error.
            if (foundEntries.Count == 1)
            {
                // Takes the description as plain text and copies only the custom fields currently
                // selected for import.
                var foundEntry = foundEntries.First();
                model.Description.CurrentValue = foundEntry.DescriptionPlain;
                model.SetCustomFields(SelectedCustomFields, foundEntry);
                model.GlossaryEntryId = foundEntry.TermId;
            }
            else if (foundEntries.Count > 1)
            {
                model.VerificationResult = Result.Error(nameof(model.EntryTitle), "Multiple entries found.");
                return;
            }

            // Reached only after a single match, because zero or multiple matches return earlier;
            // the grid is refreshed so the filled values show.
            DataGridView?.RefreshData();
        }
    }
}
