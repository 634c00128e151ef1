/*
 * Collects which documentations and glossaries to export, the output format, a template and a
 * target folder, then exports them through ExportProcessor. GetDocumentations builds the list the
 * constructor receives and marks which entries start checked. The constructor shows that list in a
 * checked list box in the same order, so list index i and box item i always refer to the same
 * documentation. Export copies the check states back into the list, validates the choices and
 * confirms export into a non-empty folder. It then builds a cached repository over the list and
 * passes it to ExportProcessor.Export.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.DataRepository.Repositories;
using Brivitro.App.Documentation;
using Brivitro.App.MenuTree;
using Brivitro.App.Tools;
using Brivitro.App.Tools.CommandLine.ExportCommand;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.Tools.Export.Universal;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.CustomControls;
using Brivitro.Model.Enums;
using Brivitro.Shared.Enums;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Brivitro.App.Forms
{
    /// <summary>
    /// The documentation generator: the documentations and glossaries to export, the format, its
    /// template and the output folder; Export writes them as export commands do.
    /// </summary>
    public class DocWizardForm : BaseXtraForm
    {
        /// <summary>
        /// Kept in the same order as the checked list box items; Export writes each item's checked
        /// state into IsSelected by index.
        /// </summary>
        private readonly List<DocumentationModules> documentations;
        private readonly TemplatesManager templatesManager;
        /// <summary>
        /// Holds only the templates reported as valid; the template combo lists their names in the
        /// same order, so its selected index is an index into this list.
        /// </summary>
        private readonly List<ITemplate> templates;

        private readonly CheckedListBox documentationsCheckedListBox;
        private readonly ComboBox formatComboBox;
        private readonly ComboBox templateComboBox;
        private readonly TextEdit outputTextEdit;

        /// <param name="documentations">The documentations offered, those already selected checked.</param>
        public DocWizardForm(IEnumerable<DocumentationModules> documentations, TemplatesManager templatesManager)
        {
            this.documentations = documentations.ToList();
            this.templatesManager = templatesManager;
            templates = templatesManager.ListTemplates().Where(x => x.IsValid).ToList();

            Text = "Export documentation";
            Size = new Size(560, 420);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;

            Controls.Add(new LabelControl { Text = "Documentations:", Location = new Point(12, 12) });
            documentationsCheckedListBox = new CheckedListBox { Name = "documentationsCheckedListBox", Location = new Point(12, 32), Size = new Size(520, 200), CheckOnClick = true };
            foreach (var documentation in this.documentations)
            {
                // Each entry starts checked as its IsSelected says, so the user first sees the
                // choice made by GetDocumentations.
                documentationsCheckedListBox.Items.Add(documentation.Documentation.Title, documentation.IsSelected);
            }

            Controls.Add(new LabelControl { Text = "Format:", Location = new Point(12, 248) });
            // HTML is the only format with an engine in this program (PDF and Excel have none).
            formatComboBox = new ComboBox { Name = "formatComboBox", Location = new Point(110, 244), Width = 200, DropDownStyle = ComboBoxStyle.DropDownList };
            // HTML is the only item and is preselected, so the format choice never blocks Export.
            formatComboBox.Items.Add(DocFormatEnum.DocFormat.HTML);
            formatComboBox.SelectedIndex = 0;

            Controls.Add(new LabelControl { Text = "Template:", Location = new Point(12, 280) });
            templateComboBox = new ComboBox { Name = "templateComboBox", Location = new Point(110, 276), Width = 200, DropDownStyle = ComboBoxStyle.DropDownList };
            templateComboBox.Items.AddRange(templates.Select(x => (object)x.Name).ToArray());
            // With no valid templates the combo stays at index -1, which Export reports as "Choose
            // a template.".
            if (templates.Count > 0)
            {
                templateComboBox.SelectedIndex = 0;
            }

            Controls.Add(new LabelControl { Text = "Output folder:", Location = new Point(12, 312) });
            outputTextEdit = new TextEdit { Name = "outputTextEdit", Location = new Point(110, 308), Width = 336 };
            var browseSimpleButton = new SimpleButton { Name = "browseSimpleButton", Text = "Browse...", Location = new Point(452, 306), Size = new Size(80, 26) };
            var exportSimpleButton = new SimpleButton { Name = "exportSimpleButton", Text = "Export", Location = new Point(366, 348), Size = new Size(80, 26) };
            var cancelSimpleButton = new SimpleButton { Name = "cancelSimpleButton", Text = "Cancel", Location = new Point(452, 348), Size = new Size(80, 26), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { documentationsCheckedListBox, formatComboBox, templateComboBox, outputTextEdit, browseSimpleButton, exportSimpleButton, cancelSimpleButton });
            CancelButton = cancelSimpleButton;

            browseSimpleButton.Click += (s, e) => Browse();
            exportSimpleButton.Click += (s, e) => Export();
        }

        /// <summary>
        /// The repository's documentations and glossaries; when the node belongs to one of them,
        /// only that one is checked, otherwise all are.
        /// </summary>
        public static List<DocumentationModules> GetDocumentations(DBTreeNode invokingNode)
        {
            // A node whose container is a database or a glossary gives that container's id; any
            // other node, or a null node, gives null.
            int? selectedId = invokingNode?.ContainerObjectType is SharedObjectTypeEnum.ObjectType.Database or SharedObjectTypeEnum.ObjectType.Glossary
                ? invokingNode.ContainerId
                : null;
            // Documentations, and glossaries that have a documentation id, are merged into one
            // list of id/title pairs. Each pair becomes a DatabaseRow that is checked when no id
            // was found or its id equals the found one. For example, a node inside container 7
            // checks only entries with id 7, while a null node checks them all.
            return StaticData.Commands.Select.Documentations.GetDocumentationsWithoutGlossary(null).Select(x => (x.DatabaseId, x.Title))
                .Concat(StaticData.UnitOfWork.Glossary.GetGlossaries().Where(x => x.DocumentationId.HasValue).Select(x => (x.DocumentationId.Value, x.Title)))
                .Select(x => new DocumentationModules(new DatabaseRow { Id = x.Item1, Title = x.Item2 }, selectedId == null || selectedId == x.Item1))
                .ToList();
        }

        private void Browse()
        {
            // The folder dialog is disposed when the method ends; a cancelled choice leaves the
            // folder text unchanged.
            using var dialog = new FolderBrowserDialog { Description = "Choose the folder to export the documentation to" };
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                outputTextEdit.Text = dialog.SelectedPath;
            }
        }

        private void Export()
        {
            // Copies the check boxes back into the list by index before validating, so the
            // repository later sees the user's final choice.
            for (int i = 0; i < documentations.Count; i++)
            {
                documentations[i].IsSelected = documentationsCheckedListBox.GetItemChecked(i);
            }

            var outputPath = outputTextEdit.Text.Trim();
            // The first failing check decides the message: with nothing checked and no folder,
            // only "Choose at least one documentation." is shown. A null problem means every check
            // passed.
            string problem = !documentations.Any(x => x.IsSelected) ? "Choose at least one documentation."
                : templateComboBox.SelectedIndex < 0 ? "Choose a template."
                : string.IsNullOrEmpty(outputPath) ? "Choose the output folder."
                : null;
            if (problem != null)
            {
                GeneralMessageBoxesHandling.Show(problem, "Export documentation", MessageBoxIcon.Information, this);
                return;
            }

            // Asks only when the folder exists and already holds any file or subfolder, and any
            // answer but Yes stops the export. A folder that does not exist yet is passed on
            // without asking.
            if (Directory.Exists(outputPath) && Directory.EnumerateFileSystemEntries(outputPath).Any()
                && GeneralMessageBoxesHandling.Show($"The folder {outputPath} is not empty. Export into it all the same?", "Export documentation",
                    MessageBoxIcon.Question, this, MessageBoxButtons.YesNo).DialogResult != DialogResult.Yes)
            {
                return;
            }

            // The wait cursor is reset on both the success and the failure path before any message
            // box appears.
            Cursor = Cursors.WaitCursor;
            try
            {
                // The repository wraps the whole list, checked and unchecked entries alike, with
                // IsSelected carrying the user's choice; custom fields come from
                // GetCustomFields(null).
                var repository = new DbCachedRepository(new DocumentationModulesContainer { Data = documentations }, customFields: ExportProcessor.GetCustomFields(null));
                // The template is picked by the combo's index, which is valid because both lists
                // share one order; the last login's database, or null when there is none, is
                // passed along.
                ExportProcessor.Export(templatesManager, templates[templateComboBox.SelectedIndex], outputPath, repository, true, LastConnectionInfo.LoginInfo?.BrivitroDatabase);
                Cursor = Cursors.Default;
                GeneralMessageBoxesHandling.Show($"The documentation was exported to {outputPath}.", "Export documentation", MessageBoxIcon.Information, this);
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                Cursor = Cursors.Default;
                // On failure the dialog stays open with its choices, so the export can be run
                // again.
                GeneralExceptionHandling.Handle(ex, "Error while exporting the documentation.", this);
            }
        }
    }
}
