/*
 * Presents the glossary entry types for editing and holds every change in memory until the user
 * saves. The constructor binds the view and loads the stored types together with their entry
 * counts. Add, edit and delete then change the in-memory rows, and each ends in RefreshView, which
 * pushes the non-deleted rows to the grid and sets the buttons. Save hands the whole list, deleted
 * marks included, to the saving service and then reloads from the store, which puts every row back
 * in Exists; Close relies on that reload to tell whether a save went through.
 */
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.GlossaryEntriesTypes.Forms;
using Brivitro.App.GlossaryEntriesTypes.Models;
using Brivitro.App.GlossaryEntriesTypes.Services;
using Brivitro.App.Presenters;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.Model.Enums;
using Brivitro.Resources;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Brivitro.App.GlossaryEntriesTypes.Presenters
{
    /// <summary>
    /// Keeps the list of glossary entry types while the configuration is open. Adding and editing
    /// go through the entry type editor; deleting only marks a row, and nothing is written until
    /// the user saves.
    /// </summary>
    public class GlossaryEntryTypesConfigurationPresenter : BasePresenter<IGlossaryEntryTypesConfigurationView>, IGlossaryEntryTypesConfigurationPresenter
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IGlossaryEntryTypesSavingService savingService;
        private readonly IGeneralMessageBoxesService generalMessageBoxesService;
        /// <summary>
        /// A new editor presenter is made for every add or edit and is disposed when that action
        /// ends.
        /// </summary>
        private readonly Func<IGlossaryEntryTypeEditorPresenter> editorPresenterFactory;

        /// <summary>
        /// All rows of the session. Rows marked deleted stay here so the saving service gets them;
        /// only rows added in this session are dropped outright.
        /// </summary>
        private List<GlossaryEntryTypeRow> rows = new List<GlossaryEntryTypeRow>();

        /// <summary>
        /// Number of glossary entries of each stored type, by type id.
        /// </summary>
        private Dictionary<int, int> entriesCounts = new Dictionary<int, int>();

        public GlossaryEntryTypesConfigurationPresenter(IGlossaryEntryTypesConfigurationView view, IUnitOfWork unitOfWork,
            IGlossaryEntryTypesSavingService savingService, IGeneralMessageBoxesService generalMessageBoxesService,
            Func<IGlossaryEntryTypeEditorPresenter> editorPresenterFactory)
        {
            this.unitOfWork = unitOfWork;
            this.savingService = savingService;
            this.generalMessageBoxesService = generalMessageBoxesService;
            this.editorPresenterFactory = editorPresenterFactory;
            // The view is bound before loading because the load ends in RefreshView, which writes
            // to View.
            BindView(view);
            LoadEntryTypes();
        }

        /// <summary>
        /// The rows that are not marked deleted, as the grid shows them.
        /// </summary>
        private List<GlossaryEntryTypeRow> VisibleRows => rows.Where(x => x.RowState != ManagingRowsEnum.ManagingRows.Deleted).ToList();

        /// <summary>
        /// True once any row is added, marked deleted or otherwise not in its stored state; it is
        /// false again after a successful save and reload.
        /// </summary>
        private bool AnyChange => rows.Any(x => x.RowState != ManagingRowsEnum.ManagingRows.Exists);

        public void LoadEntryTypes()
        {
            var records = unitOfWork.GlossaryTermTypes.GetAllWithEntries().ToList();
            // A type whose entries collection is null counts as 0. Ids become dictionary keys, so
            // two records with the same TermTypeId make ToDictionary throw.
            entriesCounts = records.ToDictionary(x => x.TermTypeId, x => x.GlossaryTerms?.Count ?? 0);
            // Rows are replaced wholesale, which discards any unsaved state, and are ordered by
            // their stored Sort.
            rows = records.OrderBy(x => x.Sort).Select(x => new GlossaryEntryTypeRow(x)).ToList();
            RefreshView();
        }

        protected override void BindEvents()
        {
            View.AddEntryType += AddEntryType;
            View.EditEntryType += EditEntryType;
            View.DeleteEntryType += DeleteEntryType;
            View.OnSave += Save;
            View.OnClose += Close;
        }

        private void AddEntryType()
        {
            using IGlossaryEntryTypeEditorPresenter editor = editorPresenterFactory();
            // A new type has no row to edit yet, and the editor gets all visible rows.
            editor.SetParameters(null, VisibleRows);
            editor.ShowForm();
            if (editor.DataSaved)
            {
                // The new row goes after every row, including those marked deleted: sorts 1, 2 and
                // 5 give 6, and an empty list gives 1.
                editor.GlossaryEntryTypeRow.Sort = rows.Count == 0 ? 1 : rows.Max(x => x.Sort) + 1;
                rows.Add(editor.GlossaryEntryTypeRow);
                RefreshView();
                View.FocusRow(editor.GlossaryEntryTypeRow);
            }
        }

        private void EditEntryType(object selected)
        {
            if (selected is not GlossaryEntryTypeRow row)
            {
                generalMessageBoxesService.ShowInfo(Strings.GlossaryEntryType_No_Type_Selected, Strings.GlossaryEntryType, View);
                return;
            }
            using IGlossaryEntryTypeEditorPresenter editor = editorPresenterFactory();
            // Nothing is copied back after the editor closes, so the grid shows whatever the
            // editor changed on this same row object. The row itself is left out of the list the
            // editor gets.
            editor.SetParameters(row, VisibleRows.Where(x => x != row));
            editor.ShowForm();
            if (editor.DataSaved)
            {
                RefreshView();
                View.FocusRow(row);
            }
        }

        /// <summary>
        /// The last type and types that glossary entries use cannot be deleted. A row added in this
        /// session is dropped; a stored row is marked deleted.
        /// </summary>
        private void DeleteEntryType(object selected)
        {
            if (selected is not GlossaryEntryTypeRow row)
            {
                generalMessageBoxesService.ShowInfo(Strings.GlossaryEntryType_No_Type_Selected, Strings.GlossaryEntryType, View);
                return;
            }
            // Only visible rows are counted. With two rows, one of them marked deleted, the
            // remaining row is protected.
            if (VisibleRows.Count <= 1)
            {
                generalMessageBoxesService.ShowWarning(Strings.GlossaryEntryType_Cant_Delete_Last, Strings.GlossaryEntryType_Delete, View);
                return;
            }
            // Checked against the counts read at the last load, so it reflects stored entries
            // only.
            if (HasEntries(row))
            {
                generalMessageBoxesService.ShowWarning(Strings.GlossaryEntryType_Delete_Only_Without_Entries, Strings.GlossaryEntryType_Delete, View);
                return;
            }
            var answer = generalMessageBoxesService.ShowQuestion(Strings.GlossaryEntryType_Ask_For_Deleting, Strings.GlossaryEntryType_Delete,
                MessageBoxButtons.YesNo, View).DialogResult;
            if (answer != DialogResult.Yes)
            {
                return;
            }
            // An added row has nothing stored to remove, so it simply leaves the list and never
            // reaches the saving service.
            if (row.RowState == ManagingRowsEnum.ManagingRows.Added)
            {
                rows.Remove(row);
            }
            else
            {
                row.RowState = ManagingRowsEnum.ManagingRows.Deleted;
            }
            RefreshView();
        }

        /// <summary>
        /// Writes the changes and reads the list again; <paramref name="closeAfterSaving"/> is the
        /// view's to act on.
        /// </summary>
        private void Save(bool closeAfterSaving)
        {
            try
            {
                // Gets every row alike, whether added, changed or marked deleted. The reload then
                // takes the store's state.
                savingService.SaveEntries(rows);
                LoadEntryTypes();
            }
            catch (Exception ex)
            {
                // On failure the rows keep their states, so AnyChange stays true and Close keeps
                // the view open.
                generalMessageBoxesService.Handle(ex, Strings.GlossaryEntryType_Error_Saving, View);
            }
        }

        /// <summary>
        /// Whether the view may close: unsaved changes are offered for saving first.
        /// </summary>
        private bool Close()
        {
            if (!AnyChange)
            {
                return true;
            }
            var answer = generalMessageBoxesService.ShowQuestion(Strings.GlossaryEntryType_Ask_Save_Changes, Strings.GlossaryEntryType_Ask_Save_Changes_Title,
                MessageBoxButtons.YesNoCancel, View).DialogResult;
            if (answer == DialogResult.Yes)
            {
                Save(true);
                // A successful save reloads every row as Exists, which makes this true; a failed
                // save leaves the changes in place and keeps the view open.
                return !AnyChange;
            }
            // No closes without saving; Cancel keeps the view open.
            return answer == DialogResult.No;
        }

        private bool HasEntries(GlossaryEntryTypeRow row)
        {
            // A row whose TypeId is not among the loaded counts is treated as having no entries.
            return entriesCounts.TryGetValue(row.TypeId, out int count) && count > 0;
        }

        private void RefreshView()
        {
            List<GlossaryEntryTypeRow> visible = VisibleRows;
            View.GlossaryEntryTypes = visible;
            View.RefreshGrid();
            // Removing needs at least two visible rows, which matches the last-type rule in
            // DeleteEntryType; the tooltip names whichever rule applies.
            View.EnableEditButton(visible.Count > 0);
            View.EnableRemoveButton(visible.Count > 1);
            View.SetRemoveButtonTooltip(visible.Count > 1 ? Strings.GlossaryEntryType_Delete_Only_Without_Entries : Strings.GlossaryEntryType_Cant_Delete_Last);
        }
    }
}
