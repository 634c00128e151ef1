/*
 * Runs the dialog that creates or edits one glossary entry type. SetParameters must be called
 * first. It decides between new and edit mode, wires the view's save and close events, and gives
 * the row to the view. Save validates the row the view returns against the other rows. Only if
 * that passes does it copy the values into GlossaryEntryTypeRow and set DataSaved; otherwise each
 * error is sent back to the view by field name. Close offers to save unsaved edits, but only in
 * edit mode.
 */
using Brivitro.App.GlossaryEntriesTypes.Forms;
using Brivitro.App.GlossaryEntriesTypes.Models;
using Brivitro.App.GlossaryEntriesTypes.Services;
using Brivitro.App.Presenters;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.DataProcessing.Synchronize;
using Brivitro.Resources;
using Brivitro.Shared.Tools.Utils;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Brivitro.App.GlossaryEntriesTypes.Presenters
{
    public class GlossaryEntryTypeEditorPresenter : BasePresenter<IGlossaryEntryTypeEditorView>, IGlossaryEntryTypeEditorPresenter
    {
        /// <summary>
        /// The other rows that uniqueness is checked against; never null once SetParameters has
        /// run.
        /// </summary>
        private IEnumerable<GlossaryEntryTypeRow> allGlossaryEntryTypeRows;
        private bool isEditMode;
        private readonly IGeneralMessageBoxesService generalMessageBoxesService;
        private readonly IGlossaryEntryTypeValidator glossaryEntryTypeValidator;

        public bool DataSaved { get; private set; }
        public GlossaryEntryTypeRow GlossaryEntryTypeRow { get; private set; }
        private bool AnyValueChanged => View.AnyValueChanged;

        public GlossaryEntryTypeEditorPresenter(IGlossaryEntryTypeEditorView editorView, IGeneralMessageBoxesService generalMessageBoxesService, IGlossaryEntryTypeValidator glossaryEntryTypeValidator)
        {
            View = editorView;
            this.generalMessageBoxesService = generalMessageBoxesService;
            this.glossaryEntryTypeValidator = glossaryEntryTypeValidator;
        }

        public void SetParameters(GlossaryEntryTypeRow glossaryEntryTypeRow, IEnumerable<GlossaryEntryTypeRow> allGlossaryEntryTypeRows)
        {
            // A null row means a new entry type; a fresh row is created so GlossaryEntryTypeRow is
            // never null after this call.
            GlossaryEntryTypeRow = glossaryEntryTypeRow ?? new GlossaryEntryTypeRow();
            this.allGlossaryEntryTypeRows = allGlossaryEntryTypeRows ?? Enumerable.Empty<GlossaryEntryTypeRow>();
            // Mode comes from the argument, because the property was just replaced and is never
            // null.
            isEditMode = glossaryEntryTypeRow != null;

            BindEvents();

            string title = isEditMode
                ? string.Format(Strings.GlossaryEntryType_Edit_Window_Title, glossaryEntryTypeRow.Title)
                : Strings.GlossaryEntryType_New_Window_Title;

            View.SetTitle(title);
            View.GlossaryEntryType = GlossaryEntryTypeRow;

            // New rows are marked Added so the saving service inserts them; edited rows keep their
            // state until Save changes it.
            if (!isEditMode)
                GlossaryEntryTypeRow.RowState = Model.Enums.ManagingRowsEnum.ManagingRows.Added;
        }

        protected override void BindEvents()
        {
            View.SaveEvent += Save;
            View.OnClose += Close;
        }

        public bool Save()
        {
            GlossaryEntryTypeRow itemToValidate = View.GlossaryEntryType;

            Result result = glossaryEntryTypeValidator.Validate(itemToValidate, allGlossaryEntryTypeRows);
            if (result.IsFailure)
            {
                SetErrors(result);
                return false;
            }
            else
            {
                // The validated values go into the row the caller passed in, so a caller holding
                // that row sees the edit without reading it back from the view.
                GlossaryEntryTypeRow.CopyFrom(itemToValidate);
                // Runs after the copy; by its name it marks the row updated unless it is new,
                // which is what the saving service later uses to pick update over insert.
                GlossaryEntryTypeRow.SetUpdatedIfNotAdded();

                DataSaved = true;
                return true;
            }
        }

        public bool Close()
        {
            // A new entry closes without any prompt, so input typed into an unsaved new type is
            // dropped.
            if (!isEditMode)
                return true;

            if (!AnyValueChanged)
                return true;

            // Yes saves, Cancel or a dismissed box keeps the window open, and No closes and
            // discards the edits.
            var result = generalMessageBoxesService.ShowQuestion(Strings.GlossaryEntryType_Ask_Save_Changes,
                Strings.GlossaryEntryType_Ask_Save_Changes_Title, MessageBoxButtons.YesNoCancel, View).DialogResult;

            // A Yes whose save fails validation keeps the window open.
            if (result == DialogResult.Yes)
                return Save();
            else if (result is DialogResult.Cancel or DialogResult.None)
                return false;

            return true;
        }

        private void SetErrors(Result result)
        {
            // A null result sets no errors.
            if (result == null)
                return;

            foreach (var error in result.Errors)
                View.SetError(error.PropertyName, error.Message);
        }
    }
}
