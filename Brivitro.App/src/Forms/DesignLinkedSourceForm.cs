/*
 * Collects a new linked source's name, an optional documented database, an optional SQL dialect
 * and an optional default schema, and creates the source in the container given to the
 * constructor. The constructor builds the layout and puts a "(none)" entry first in both combo
 * boxes. Save turns each "(none)" or blank field into null and calls
 * CreateLinkedSourceFromDesigner. When that call returns an id, Save stores it in LinkedSourceId
 * and closes with OK, so callers should read LinkedSourceId only after an OK result.
 */
using Brivitro.App.Tools.Exceptions;
using Brivitro.CustomControls;
using Brivitro.Model.Data.LinkedSources;
using Brivitro.Model.Data.Documentations;
using Brivitro.Shared.Enums;
using DevExpress.XtraEditors;
using Parsers.Domain;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Brivitro.App.Forms
{
    /// <summary>
    /// Dialog that adds a linked source by hand to a documentation: its name, the documented
    /// database it stands for (if any), its SQL dialect and default schema. After OK the new linked
    /// source's id is in LinkedSourceId.
    /// </summary>
    public class DesignLinkedSourceForm : BaseXtraForm
    {
        /// <summary>
        /// Id of the container the linked source is created in; it is fixed for the dialog's
        /// lifetime and passed unchanged to CreateLinkedSourceFromDesigner.
        /// </summary>
        private readonly int containerId;
        private readonly TextEdit nameTextEdit;
        private readonly ComboBox sourceDatabaseComboBox;
        private readonly ComboBox sqlDialectComboBox;
        private readonly TextEdit defaultSchemaTextEdit;
        private readonly SimpleButton saveSimpleButton;

        public DesignLinkedSourceForm(Form parentForm, int containerId, string containerTitle)
        {
            this.containerId = containerId;
            Owner = parentForm;

            Text = "New linked source in " + containerTitle;
            Size = new Size(500, 250);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;

            var labels = new[] { "Name:", "Source:", "SQL dialect:", "Default schema:" };
            for (int i = 0; i < labels.Length; i++)
            {
                // Label i sits at y 16 + 32·i (16, 48, 80, 112), four pixels below the editor of
                // the same row (12, 44, 76, 108), so each label lines up with its editor.
                Controls.Add(new LabelControl { Text = labels[i], Location = new Point(12, 16 + i * 32) });
            }
            nameTextEdit = new TextEdit { Name = "nameTextEdit", Location = new Point(120, 12), Width = 350 };
            sourceDatabaseComboBox = new ComboBox { Name = "sourceDatabaseComboBox", Location = new Point(120, 44), Width = 350, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = nameof(DocumentationForMenuObject.Title) };
            sqlDialectComboBox = new ComboBox { Name = "sqlDialectComboBox", Location = new Point(120, 76), Width = 350, DropDownStyle = ComboBoxStyle.DropDownList };
            defaultSchemaTextEdit = new TextEdit { Name = "defaultSchemaTextEdit", Location = new Point(120, 108), Width = 350 };
            // Save starts disabled and only the name's TextChanged handler enables it, so the
            // button cannot trigger Save while the name is empty.
            saveSimpleButton = new SimpleButton { Name = "saveSimpleButton", Text = "Save", Location = new Point(304, 172), Size = new Size(80, 26), Enabled = false };
            var cancelSimpleButton = new SimpleButton { Name = "cancelSimpleButton", Text = "Cancel", Location = new Point(390, 172), Size = new Size(80, 26), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { nameTextEdit, sourceDatabaseComboBox, sqlDialectComboBox, defaultSchemaTextEdit, saveSimpleButton, cancelSimpleButton });
            AcceptButton = saveSimpleButton;
            CancelButton = cancelSimpleButton;

            // Index 0 is a plain string, not a DocumentationForMenuObject, so the "as" cast in
            // Save gives null for it and the linked source gets no database id.
            sourceDatabaseComboBox.Items.Add("(none)");
            foreach (var database in StaticData.UnitOfWork.Database.GetDataWithoutGlossaryForMenu().OrderBy(x => x.Title))
            {
                sourceDatabaseComboBox.Items.Add(database);
            }
            sourceDatabaseComboBox.SelectedIndex = 0;

            // The string at index 0 fails the "is SqlLanguage" test in Save, which gives a null
            // dialect; every SqlLanguage value follows in enum order.
            sqlDialectComboBox.Items.Add("(none)");
            foreach (SqlLanguage sqlLanguage in Enum.GetValues(typeof(SqlLanguage)))
            {
                sqlDialectComboBox.Items.Add(sqlLanguage);
            }
            sqlDialectComboBox.SelectedIndex = 0;

            // Whitespace-only names count as empty, so "   " keeps Save disabled; a valid name is
            // trimmed only when Save runs.
            nameTextEdit.TextChanged += (s, e) => saveSimpleButton.Enabled = !string.IsNullOrWhiteSpace(nameTextEdit.Text);
            saveSimpleButton.Click += (s, e) => Save();
        }

        public int LinkedSourceId { get; private set; }

        public SharedObjectTypeEnum.ObjectType ObjectTypeValue => SharedObjectTypeEnum.ObjectType.LinkedSource;

        private void Save()
        {
            try
            {
                var sourceDatabase = sourceDatabaseComboBox.SelectedItem as DocumentationForMenuObject;
                SqlLanguage? sqlDialect = sqlDialectComboBox.SelectedItem is SqlLanguage language ? language : null;
                // A blank schema is stored as null rather than as an empty string; any other value
                // is trimmed, so " dbo " becomes "dbo".
                string defaultSchema = string.IsNullOrWhiteSpace(defaultSchemaTextEdit.Text) ? null : defaultSchemaTextEdit.Text.Trim();

                // Creates the source as user-made with no connection details; the database id is
                // null when "(none)" is selected.
                var result = StaticData.UnitOfWork.LinkedSources.CreateLinkedSourceFromDesigner(nameTextEdit.Text.Trim(), containerId,
                    UserTypeEnum.UserType.User, sourceDatabase?.DatabaseId, sqlDialect, defaultSchema, Enumerable.Empty<IConnectionDetailRow>());
                // A failure reported in the result is shown, and the dialog stays open with its
                // inputs so the user can correct them and save again.
                if (result.Exception != null)
                {
                    GeneralExceptionHandling.Handle(result.Exception, "Error while adding the linked source:", this);
                    return;
                }

                // Only a returned id closes the dialog with OK; if there is no id and no
                // exception, the dialog simply stays open.
                if (result.Result.HasValue)
                {
                    LinkedSourceId = result.Result.Value;
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
            catch (Exception ex)
            {
                // Exceptions that are thrown, rather than returned in the result, are shown too,
                // and the dialog stays open.
                GeneralExceptionHandling.Handle(ex, this);
            }
        }
    }
}
