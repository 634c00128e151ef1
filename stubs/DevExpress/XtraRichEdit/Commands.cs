// Stand-in for the DevExpress WinForms control suite (Utils.Commands / XtraRichEdit.Commands / Services): editor commands.
// Each command acts on the RichEditControl's RichTextBox (copy, cut, paste, new paragraph, font size).
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Commands;

namespace DevExpress.Utils.Commands
{
    public interface ICommandUIState
    {
        bool Enabled { get; set; }
        bool Visible { get; set; }
        bool Checked { get; set; }
        object EditValue { get; set; }
    }

    public class DefaultCommandUIState : ICommandUIState
    {
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public bool Checked { get; set; }
        public object EditValue { get; set; }
    }

    /// <summary>A control that runs commands by id.</summary>
    public interface ICommandAwareControl<TCommandId> where TCommandId : struct
    {
        void CommitImeContent();
        bool HandleException(System.Exception e);
    }

    public abstract class Command
    {
        public virtual string MenuCaption { get { return GetType().Name; } }
        public virtual string Description { get { return MenuCaption; } }

        public virtual ICommandUIState CreateDefaultCommandUIState() { return new DefaultCommandUIState(); }

        public virtual void UpdateUIState(ICommandUIState state) { UpdateUIStateCore(state); }

        protected virtual void UpdateUIStateCore(ICommandUIState state) { }

        public virtual bool CanExecute()
        {
            ICommandUIState state = CreateDefaultCommandUIState();
            UpdateUIState(state);
            return state.Enabled && state.Visible;
        }

        public virtual void Execute()
        {
            ICommandUIState state = CreateDefaultCommandUIState();
            UpdateUIState(state);
            if (state.Enabled && state.Visible)
            {
                ForceExecute(state);
            }
        }

        public abstract void ForceExecute(ICommandUIState state);
    }
}

namespace DevExpress.XtraRichEdit.Commands
{
    public enum RichEditCommandId
    {
        None, ChangeDoubleFontSize, ChangeFontName, ChangeParagraphLineSpacing, ClearFormatting, CopySelection, CutSelection, PasteSelection,
        DecreaseFontSize, IncreaseFontSize, DecreaseIndent, IncreaseIndent, DeleteTableColumns, DeleteTableColumnsMenuItem, DeleteTableRows,
        DeleteTableRowsMenuItem, DragMoveContent, EnterKey, InsertLineBreak, InsertParagraph, InsertTable, InsertTableColumnToTheLeft,
        InsertTableColumnToTheRight, InsertTableRowAbove, InsertTableRowBelow, ShowFontForm, ShowInsertTableCellsForm, ShowNumberingListForm,
        ShowParagraphForm, ShowSplitTableCellsForm, ShowSplitTableCellsFormMenuItem, ShowTablePropertiesFormMenuItem, SplitTable,
        ToggleBulletedListItem, ToggleFontSubscript, ToggleFontSuperscript, ToggleMultilevelListItem, ToggleNumberingListItem,
        ToggleParagraphAlignmentCenter, ToggleParagraphAlignmentJustify, ToggleParagraphAlignmentLeft, ToggleParagraphAlignmentRight,
        ToggleTableAutoFitContents, ToggleTableAutoFitMenuPlaceholder, ToggleTableAutoFitPlaceholder, ToggleTableAutoFitWindow,
        ToggleTableCellsBottomCenterAlignment, ToggleTableCellsBottomLeftAlignment, ToggleTableCellsBottomRightAlignment,
        ToggleTableCellsMiddleCenterAlignment, ToggleTableCellsMiddleLeftAlignment, ToggleTableCellsMiddleRightAlignment,
        ToggleTableCellsTopCenterAlignment, ToggleTableCellsTopLeftAlignment, ToggleTableCellsTopRightAlignment, ToggleTableFixedColumnWidth,
        PasteSavedContent, ToggleFontBold, ToggleFontItalic, ToggleFontUnderline, Undo, Redo, SelectAll
    }

    public class RichEditCommand : DevExpress.Utils.Commands.Command
    {
        public RichEditCommand(IRichEditControl control) { Control = control; }

        public IRichEditControl Control { get; }
        protected RichTextBox Box { get { return Control?.TextBox; } }
        public virtual RichEditCommandId Id { get { return RichEditCommandId.None; } }

        public override void ForceExecute(DevExpress.Utils.Commands.ICommandUIState state) { ExecuteCore(); }

        protected virtual void ExecuteCore() { }

        protected override void UpdateUIStateCore(DevExpress.Utils.Commands.ICommandUIState state) { state.Enabled = Box != null && !Box.ReadOnly; }
    }

    public class CopySelectionCommand : RichEditCommand
    {
        public CopySelectionCommand(IRichEditControl control) : base(control) { }
        public override RichEditCommandId Id { get { return RichEditCommandId.CopySelection; } }
        protected override void ExecuteCore() { Box?.Copy(); }
        protected override void UpdateUIStateCore(DevExpress.Utils.Commands.ICommandUIState state) { state.Enabled = Box != null && Box.SelectionLength > 0; }
    }

    public class CutSelectionCommand : RichEditCommand
    {
        public CutSelectionCommand(IRichEditControl control) : base(control) { }
        public override RichEditCommandId Id { get { return RichEditCommandId.CutSelection; } }
        protected override void ExecuteCore() { Box?.Cut(); }
    }

    public class PasteSelectionCommand : RichEditCommand
    {
        public PasteSelectionCommand(IRichEditControl control) : base(control) { }
        public override RichEditCommandId Id { get { return RichEditCommandId.PasteSelection; } }

        /// <summary>The command that does the insertion; pasting runs it.</summary>
        protected virtual RichEditCommand CreateInsertObjectCommand() { return new DevExpress.XtraRichEdit.Commands.Internal.PasteSelectionCoreCommand(Control, new DevExpress.Office.Commands.Internal.ClipboardPasteSource()); }

        protected override void ExecuteCore() { CreateInsertObjectCommand().ForceExecute(CreateDefaultCommandUIState()); }
    }

    public class InsertParagraphCommand : RichEditCommand
    {
        public InsertParagraphCommand(IRichEditControl control) : base(control) { }
        public override RichEditCommandId Id { get { return RichEditCommandId.InsertParagraph; } }
        protected override void ExecuteCore() { if (Box != null) { Box.SelectedText = "\n"; } }
    }

    /// <summary>Enter: runs its commands in turn (a new paragraph).</summary>
    public class EnterKeyCommand : RichEditCommand
    {
        public EnterKeyCommand(IRichEditControl control) : base(control)
        {
            Commands = new System.Collections.Generic.List<DevExpress.Utils.Commands.Command> { new InsertParagraphCommand(control) };
        }

        public override RichEditCommandId Id { get { return RichEditCommandId.EnterKey; } }
        protected System.Collections.Generic.List<DevExpress.Utils.Commands.Command> Commands { get; }

        public override void ForceExecute(DevExpress.Utils.Commands.ICommandUIState state)
        {
            foreach (DevExpress.Utils.Commands.Command command in Commands)
            {
                command.ForceExecute(state);
            }
        }
    }

    /// <summary>Moves the selection: copies it, deletes it, then pastes the copy at the caret, each step a command of its own.</summary>
    public class DragMoveContentCommand : RichEditCommand
    {
        public DragMoveContentCommand(IRichEditControl control) : base(control)
        {
            DevExpress.XtraRichEdit.Commands.Internal.CopyAndSaveContentCommand copy = new DevExpress.XtraRichEdit.Commands.Internal.CopyAndSaveContentCommand(control);
            Commands = new System.Collections.Generic.List<DevExpress.Utils.Commands.Command>
            {
                copy,
                new DevExpress.XtraRichEdit.Commands.Internal.DeleteSelectionCoreCommand(control),
                new DevExpress.XtraRichEdit.Commands.Internal.PasteSavedContentCommand(control, copy)
            };
        }

        public override RichEditCommandId Id { get { return RichEditCommandId.DragMoveContent; } }
        protected System.Collections.Generic.List<DevExpress.Utils.Commands.Command> Commands { get; }

        public override void ForceExecute(DevExpress.Utils.Commands.ICommandUIState state)
        {
            foreach (DevExpress.Utils.Commands.Command command in Commands)
            {
                command.ForceExecute(state);
            }
        }
    }

    public abstract class ChangeFontSizeCommandBase : RichEditCommand
    {
        protected ChangeFontSizeCommandBase(IRichEditControl control) : base(control) { }
        protected abstract float NewSize(float size);

        protected override void ExecuteCore()
        {
            Font font = Box?.SelectionFont ?? Box?.Font;
            if (font != null)
            {
                Box.SelectionFont = new Font(font.FontFamily, Math.Max(1f, NewSize(font.Size)), font.Style);
            }
        }
    }

    public class IncreaseFontSizeCommand : ChangeFontSizeCommandBase
    {
        public IncreaseFontSizeCommand(IRichEditControl control) : base(control) { }
        public override RichEditCommandId Id { get { return RichEditCommandId.IncreaseFontSize; } }
        /// <summary>
        /// Grows the size by exactly one point. DevExpress's command instead steps to the next
        /// larger size in its list of predefined font sizes.
        /// </summary>
        protected override float NewSize(float size) { return size + 1; }
    }

    public class DecreaseFontSizeCommand : ChangeFontSizeCommandBase
    {
        public DecreaseFontSizeCommand(IRichEditControl control) : base(control) { }
        public override RichEditCommandId Id { get { return RichEditCommandId.DecreaseFontSize; } }
        /// <summary>
        /// Shrinks the size by exactly one point, and ChangeFontSizeCommandBase keeps the result at
        /// 1 or more. DevExpress's command instead steps down to the next smaller predefined size.
        /// </summary>
        protected override float NewSize(float size) { return size - 1; }
    }

    public class ChangeDoubleFontSizeCommand : ChangeFontSizeCommandBase
    {
        public ChangeDoubleFontSizeCommand(IRichEditControl control) : base(control) { }
        public override RichEditCommandId Id { get { return RichEditCommandId.ChangeDoubleFontSize; } }
        /// <summary>
        /// Returns the size unchanged, so running this command changes nothing visible.
        /// DevExpress's command sets the size from the value in the command's UI state, which this
        /// stub never reads.
        /// </summary>
        protected override float NewSize(float size) { return size; }
    }
}

namespace DevExpress.XtraRichEdit.Commands.Internal
{
    /// <summary>Keeps the selection's rich text for a later paste.</summary>
    public class CopyAndSaveContentCommand : RichEditCommand
    {
        public CopyAndSaveContentCommand(IRichEditControl control) : base(control) { }
        public string RtfText { get; private set; }
        public string Text { get; private set; }
        protected override void ExecuteCore() { RtfText = Box?.SelectedRtf; Text = Box?.SelectedText; }
    }

    public class DeleteSelectionCoreCommand : RichEditCommand
    {
        public DeleteSelectionCoreCommand(IRichEditControl control) : base(control) { }
        protected override void ExecuteCore() { if (Box != null) { Box.SelectedText = string.Empty; } }
    }

    /// <summary>Pastes what a CopyAndSaveContentCommand kept.</summary>
    public class PasteSavedContentCommand : RichEditCommand
    {
        public PasteSavedContentCommand(IRichEditControl control, CopyAndSaveContentCommand copyCommand) : base(control) { CopyCommand = copyCommand; }
        public CopyAndSaveContentCommand CopyCommand { get; }
        public override RichEditCommandId Id { get { return RichEditCommandId.PasteSavedContent; } }

        protected override void ExecuteCore()
        {
            if (Box == null || CopyCommand == null)
            {
                return;
            }
            if (!string.IsNullOrEmpty(CopyCommand.RtfText))
            {
                Box.SelectedRtf = CopyCommand.RtfText;
            }
            else
            {
                Box.SelectedText = CopyCommand.Text ?? string.Empty;
            }
        }
    }

    /// <summary>Inserts what the paste source holds (rich text first, else plain text) at the selection.</summary>
    public class PasteSelectionCoreCommand : RichEditCommand
    {
        public PasteSelectionCoreCommand(IRichEditControl control, DevExpress.Office.Commands.Internal.PasteSource pasteSource) : base(control) { PasteSource = pasteSource; }

        public DevExpress.Office.Commands.Internal.PasteSource PasteSource { get; }

        protected override void ExecuteCore()
        {
            if (Box == null || PasteSource == null)
            {
                return;
            }
            if (PasteSource.ContainsData(System.Windows.Forms.DataFormats.Rtf))
            {
                Box.SelectedRtf = (string)PasteSource.GetData(System.Windows.Forms.DataFormats.Rtf);
            }
            else if (PasteSource.ContainsData(System.Windows.Forms.DataFormats.UnicodeText))
            {
                Box.SelectedText = (string)PasteSource.GetData(System.Windows.Forms.DataFormats.UnicodeText);
            }
        }
    }
}

namespace DevExpress.XtraRichEdit.Services
{
    public interface IRichEditCommandFactoryService
    {
        RichEditCommand CreateCommand(RichEditCommandId id);
    }

    /// <summary>Makes the commands the stand-in carries out; others are plain no-op commands.</summary>
    public class RichEditCommandFactoryService : IRichEditCommandFactoryService
    {
        private readonly IRichEditControl control;

        public RichEditCommandFactoryService(IRichEditControl control) { this.control = control; }

        public RichEditCommand CreateCommand(RichEditCommandId id)
        {
            switch (id)
            {
                case RichEditCommandId.CopySelection: return new CopySelectionCommand(control);
                case RichEditCommandId.CutSelection: return new CutSelectionCommand(control);
                case RichEditCommandId.PasteSelection: return new PasteSelectionCommand(control);
                case RichEditCommandId.InsertParagraph: return new InsertParagraphCommand(control);
                case RichEditCommandId.EnterKey: return new EnterKeyCommand(control);
                case RichEditCommandId.IncreaseFontSize: return new IncreaseFontSizeCommand(control);
                case RichEditCommandId.DecreaseFontSize: return new DecreaseFontSizeCommand(control);
                case RichEditCommandId.ChangeDoubleFontSize: return new ChangeDoubleFontSizeCommand(control);
                case RichEditCommandId.DragMoveContent: return new DragMoveContentCommand(control);
                default: return new RichEditCommand(control);
            }
        }
    }
}

namespace DevExpress.XtraRichEdit.UI
{
    /// <summary>A bar item bound to a rich-edit command.</summary>
    public interface IRichEditCommandBarItem
    {
    }
}
