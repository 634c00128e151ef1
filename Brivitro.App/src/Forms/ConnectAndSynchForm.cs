using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.DatabasesSupport;
using Brivitro.App.Synchronization;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.UserControls.ImportProgress;
using Brivitro.App.UserControls.ImportSchemas;
using Brivitro.App.UserControls.ObjectsTree;
using Brivitro.CustomControls;
using Brivitro.Helpers.Threading;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Models.Synchronization;
using Brivitro.Import.Tools.CommandLine.Common;
using Brivitro.Import.Tools.CommandLine.Xml.Connections;
using Brivitro.Shared.Enums;
using Brivitro.Shared.Enums.DailogEnums;
using DevExpress.XtraEditors;

namespace Brivitro.App.Forms
{
    /// <summary>
    /// The import screen of "Add database" and "Import changes": the source's type and connection,
    /// the schemas and object types it holds with their counts, and the progress of the import.
    /// Connect lists the server's databases (where the source lists them) and, with a database
    /// chosen, what it holds; Import documents the selected part into the repository.
    /// </summary>
    public class ConnectAndSynchForm : BaseXtraForm
    {
        /// <summary>
        /// The source types that have a support, in the order of their names.
        /// </summary>
        private static readonly Lazy<List<SharedDatabaseTypeEnum.DatabaseType>> supportedTypes = new(() =>
            Enum.GetValues<SharedDatabaseTypeEnum.DatabaseType>().Where(HasSupport).OrderBy(type => SharedDatabaseTypeEnum.TypeToStringForDisplay(type)).ToList());

        private readonly IExceptionHandler exceptionHandler;
        private readonly bool isNewImport;
        private readonly bool isCopyingConnection;
        private readonly ComboBox typeComboBox = new ComboBox { Name = "typeComboBox", DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Fill };
        private readonly TextBox titleTextBox = new TextBox { Name = "titleTextBox", Dock = DockStyle.Fill };
        private readonly ComboBox databaseComboBox = new ComboBox { Name = "databaseComboBox", Dock = DockStyle.Fill };
        private readonly TableLayoutPanel connectionTableLayoutPanel = new TableLayoutPanel { Name = "connectionTableLayoutPanel", Dock = DockStyle.Top, AutoSize = true, ColumnCount = 4 };
        /// <summary>
        /// The chosen type's commands-file connection, and its fields on the screen with the text each was shown with.
        /// </summary>
        private ConnectionBase connection;
        private Dictionary<PropertyInfo, Control> connectionFields = new Dictionary<PropertyInfo, Control>();
        private readonly SimpleButton connectSimpleButton = new SimpleButton { Name = "connectSimpleButton", Text = "Connect", Width = 100 };
        private readonly SimpleButton importSimpleButton = new SimpleButton { Name = "importSimpleButton", Text = "Import", Width = 100, Enabled = false };
        private readonly SimpleButton closeSimpleButton = new SimpleButton { Name = "closeSimpleButton", Text = "Close", Width = 100, DialogResult = DialogResult.Cancel };
        private readonly ObjectsTreeUserControl objectsTreeUserControl = new ObjectsTreeUserControl { Name = "objectsTreeUserControl", Dock = DockStyle.Fill };
        private readonly ImportProgressUserControl importProgressUserControl = new ImportProgressUserControl { Name = "importProgressUserControl", Dock = DockStyle.Fill };
        private readonly ImportProgressManager importProgressManager;

        /// <param name="databaseRow">The source: a new row for a new documentation, or the row of a documented source.</param>
        /// <param name="isCopyingConnection">A new documentation that starts from another one's connection and filter.</param>
        public ConnectAndSynchForm(DatabaseRow databaseRow, bool isCopyingConnection = false, IExceptionHandler exceptionHandler = null)
        {
            this.exceptionHandler = exceptionHandler ?? new DefaultDesktopHandler(this);
            this.isCopyingConnection = isCopyingConnection;
            isNewImport = !databaseRow.Id.HasValue;
            DocumentationImport = new DocumentationImport(databaseRow, this.exceptionHandler);
            importProgressManager = new ImportProgressManager(importProgressUserControl);

            Text = isNewImport ? "Add documentation" : "Import changes";
            Size = new Size(760, 720);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;

            // Two captions with their fields on a line.
            for (int pair = 0; pair < 2; pair++)
            {
                connectionTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110));
                connectionTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            }

            var splitContainer = new SplitContainer { Name = "splitContainer", Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            splitContainer.Panel1.Controls.Add(objectsTreeUserControl);
            splitContainer.Panel2.Controls.Add(importProgressUserControl);
            var buttonsFlowLayoutPanel = new FlowLayoutPanel { Name = "buttonsFlowLayoutPanel", Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            buttonsFlowLayoutPanel.Controls.AddRange(new Control[] { closeSimpleButton, importSimpleButton, connectSimpleButton });
            Controls.Add(splitContainer);
            Controls.Add(buttonsFlowLayoutPanel);
            Controls.Add(connectionTableLayoutPanel);
            CancelButton = closeSimpleButton;

            typeComboBox.Items.AddRange(supportedTypes.Value.Select(type => SharedDatabaseTypeEnum.TypeToStringForDisplay(type)).ToArray());
            typeComboBox.SelectedIndex = databaseRow.Type.HasValue ? supportedTypes.Value.IndexOf(databaseRow.Type.Value) : -1;
            typeComboBox.Enabled = isNewImport;
            typeComboBox.SelectedIndexChanged += (s, e) => ShowConnectionFields();
            titleTextBox.Text = databaseRow.Title;
            ShowConnectionFields();

            connectSimpleButton.Click += (s, e) =>
            {
                try
                {
                    ConnectSource();
                }
                catch (Exception exception)
                {
                    this.exceptionHandler.Handle(exception, $"Error while connecting to {typeComboBox.Text}:", this);
                }
            };
            importSimpleButton.Click += ImportSimpleButton_Click;
            FormClosed += (s, e) => DocumentationImport.DatabaseRow.CloseConnection();
        }

        public DocumentationImport DocumentationImport { get; }

        /// <summary>
        /// Whether an import ran to its end without error.
        /// </summary>
        public bool Imported { get; private set; }

        /// <summary>
        /// Sets the row from the fields, as the type's commands-file connection sets it (its changed
        /// fields, then SetDataInDatabaseRow), lists the server's databases where the source lists them
        /// and, with a database chosen, connects and shows in the tree what the source holds. False
        /// when it did not get as far as the tree.
        /// </summary>
        public bool ConnectSource()
        {
            var databaseRow = DocumentationImport.DatabaseRow;
            if (typeComboBox.SelectedIndex < 0)
            {
                exceptionHandler.ShowMessageBox("Choose the source type.", Text, icon: MessageBoxIconEnum.MessageBoxIcon.Information, owner: this);
                return false;
            }
            foreach (var (property, control) in connectionFields.Where(field => field.Value.Text != (string)field.Value.Tag))
            {
                property.SetValue(connection, FieldValue(property.PropertyType, control.Text));
            }
            if (!connection.SetDataInDatabaseRow(databaseRow, exceptionHandler))
            {
                return false;
            }
            databaseRow.Type = supportedTypes.Value[typeComboBox.SelectedIndex];
            databaseRow.Title = string.IsNullOrWhiteSpace(titleTextBox.Text) ? databaseRow.Name : titleTextBox.Text;

            if (DocumentationImport.DatabaseSupport.CanGetDatabases)
            {
                var databases = databaseRow.GetDatabases(exceptionHandler);
                if (databases == null)
                {
                    return false;
                }
                databaseComboBox.Items.Clear();
                databaseComboBox.Items.AddRange(databases.ToArray());
                if (string.IsNullOrEmpty(databaseRow.Name))
                {
                    exceptionHandler.ShowMessageBox("Choose the database to document.", Text, icon: MessageBoxIconEnum.MessageBoxIcon.Information, owner: this);
                    return false;
                }
            }

            var result = DocumentationImport.Connect(this);
            if (!result.IsSuccess)
            {
                exceptionHandler.ShowMessageBox(result.Message, "Connection failed", icon: MessageBoxIconEnum.MessageBoxIcon.Error, owner: this);
                return false;
            }
            if (!DocumentationImport.LoadSchemas())
            {
                return false;
            }
            objectsTreeUserControl.DataSource = ImportSelectSchemasService.LoadObjectTreeDataSource(databaseRow.ImportSchemas, isNewImport, isCopyingConnection,
                DocumentationImport.DatabaseSupport).ToList();
            typeComboBox.Enabled = false;
            importSimpleButton.Enabled = true;
            return true;
        }

        /// <summary>
        /// Documents the schemas and types checked in the tree, on the caller's thread; the Import
        /// button runs it on a background worker.
        /// </summary>
        public bool ImportDocumentation(BackgroundWorkerManager backgroundWorkerManager)
        {
            foreach (var element in objectsTreeUserControl.DataSource)
            {
                if (element.LinkObject is ImportSchema schema)
                {
                    schema.IsSelected = element.Checked;
                }
                else if (element.LinkObject is ImportSchemaType schemaType)
                {
                    schemaType.IsSelected = element.Checked;
                }
            }
            var futureSchemaFilterTypes = DocumentationImport.SetFilterFromSchemas();
            Imported = DocumentationImport.Synchronize(importProgressManager, backgroundWorkerManager, futureSchemaFilterTypes, owner: this);
            return Imported;
        }

        private void ImportSimpleButton_Click(object sender, EventArgs e)
        {
            connectSimpleButton.Enabled = importSimpleButton.Enabled = closeSimpleButton.Enabled = false;
            var worker = new BackgroundWorker();
            worker.DoWork += (s, args) => ImportDocumentation(new BackgroundWorkerManager(worker));
            worker.RunWorkerCompleted += (s, args) =>
            {
                if (args.Error != null)
                {
                    exceptionHandler.Handle(args.Error, $"Error while importing {DocumentationImport.DatabaseRow.Title ?? DocumentationImport.DatabaseRow.Name}:", this);
                }
                closeSimpleButton.Enabled = true;
                connectSimpleButton.Enabled = importSimpleButton.Enabled = !Imported;
            };
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Lays out the source type, the title and the fields of the chosen type's commands-file connection (its XML
        /// elements, from the base types' to the type's own), filled from the row when it is of that type.
        /// </summary>
        private void ShowConnectionFields()
        {
            var databaseRow = DocumentationImport.DatabaseRow;
            var type = typeComboBox.SelectedIndex < 0 ? (SharedDatabaseTypeEnum.DatabaseType?)null : supportedTypes.Value[typeComboBox.SelectedIndex];
            connection = type.HasValue ? new DatabaseRow(type.Value).DatabaseSupport.GetXmlConnectionModel() : null;
            if (type.HasValue && type == databaseRow.Type)
            {
                connection.SetConnection(databaseRow);
            }
            int Depth(Type declaringType) => declaringType == null ? 0 : 1 + Depth(declaringType.BaseType);
            connectionFields = (connection?.GetType().GetProperties() ?? Array.Empty<PropertyInfo>())
                .Where(property => property.CanWrite && property.IsDefined(typeof(XmlElementAttribute)) && typeof(ConnectionBase).GetProperty(property.Name) == null)
                .OrderBy(property => Depth(property.DeclaringType))
                .ToDictionary(property => property, property => property.Name == "Title" ? titleTextBox : property.Name == "Database" ? databaseComboBox
                    : (Control)new TextBox { Name = char.ToLowerInvariant(property.Name[0]) + property.Name.Substring(1) + "TextBox", Dock = DockStyle.Fill,
                        PasswordChar = property.PropertyType == typeof(XmlTextObject) ? '*' : '\0' });
            connectionTableLayoutPanel.SuspendLayout();
            connectionTableLayoutPanel.Controls.Clear();
            foreach (var (caption, control) in new (string, Control)[] { ("Source type", typeComboBox), ("Title", titleTextBox) }
                .Concat(connectionFields.Where(field => field.Value != titleTextBox).Select(field => (field.Key.Name, field.Value))))
            {
                connectionTableLayoutPanel.Controls.Add(new LabelControl { Text = caption, Anchor = AnchorStyles.Left });
                connectionTableLayoutPanel.Controls.Add(control);
            }
            foreach (var (property, control) in connectionFields)
            {
                var value = property.GetValue(connection);
                control.Tag = control.Text = Convert.ToString(value != null && TextProperty(property.PropertyType) is PropertyInfo text ? text.GetValue(value) : value);
            }
            connectionTableLayoutPanel.ResumeLayout();
        }

        /// <summary>
        /// The property that holds an XML element's text, where the element also has attributes (a password).
        /// </summary>
        private static PropertyInfo TextProperty(Type type) => type.GetProperties().FirstOrDefault(property => property.IsDefined(typeof(XmlTextAttribute)));

        /// <summary>
        /// A field's value as its connection's element takes it: the element's text, or the text converted; text
        /// that does not convert (an empty port) leaves the element out.
        /// </summary>
        private static object FieldValue(Type type, string text)
        {
            if (TextProperty(type) is PropertyInfo textProperty)
            {
                var value = Activator.CreateInstance(type);
                textProperty.SetValue(value, text);
                return value;
            }
            var converter = TypeDescriptor.GetConverter(type);
            return converter.IsValid(text) ? converter.ConvertFromInvariantString(text) : null;
        }

        /// <summary>
        /// A source type the screen documents: it has a support, and the support a commands-file connection.
        /// </summary>
        private static bool HasSupport(SharedDatabaseTypeEnum.DatabaseType type)
        {
            try
            {
                return new DatabaseRow(type).DatabaseSupport?.GetXmlConnectionModel() != null;
            }
            catch (NotSupportedException)
            {
                return false;
            }
        }
    }
}
