using Brivitro.App.Helpers.Files;
using Brivitro.App.History.Services;
using Brivitro.App.Import.DataLake;
using Brivitro.App.Import.DataLake.Model;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.Tools.CustomFields;
using Brivitro.App.Tools.Exceptions;
using Brivitro.CustomControls;
using Brivitro.Shared.Enums;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Brivitro.App.Forms
{
    /// <summary>
    /// Dialog that adds objects to a documentation from a file (JSON, CSV, XML, Avro, Parquet,
    /// ORC, Excel ...): the file's structure becomes the objects and their columns. After OK the
    /// objects read, with their new ids, are in ObjectModels.
    /// </summary>
    public class ImportFromFileForm : BaseXtraForm
    {
        private readonly int containerId;
        private readonly string containerTitle;
        private readonly SharedObjectTypeEnum.ObjectType objectType;
        private readonly CustomFieldsSupport customFieldsSupport;
        private readonly INavigationDataLayerController navigationDataLayerController;
        private readonly IHistoryInserterService historyInserterService;

        private readonly ComboBox fileTypeComboBox;
        private readonly TextEdit pathTextEdit;
        private readonly SimpleButton importSimpleButton;

        public ImportFromFileForm(Form parentForm, int containerId, string containerTitle, SharedObjectTypeEnum.ObjectType objectType,
            CustomFieldsSupport customFieldsSupport, INavigationDataLayerController navigationDataLayerController,
            INavigationController navigationController, IHistoryInserterService historyInserterService)
        {
            Owner = parentForm;
            this.containerId = containerId;
            this.containerTitle = containerTitle;
            this.objectType = objectType;
            this.customFieldsSupport = customFieldsSupport;
            this.navigationDataLayerController = navigationDataLayerController;
            this.historyInserterService = historyInserterService;

            Text = "Import from file to " + containerTitle;
            Size = new Size(560, 190);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;

            Controls.Add(new LabelControl { Text = "File type:", Location = new Point(12, 16) });
            Controls.Add(new LabelControl { Text = "File:", Location = new Point(12, 48) });
            fileTypeComboBox = new ComboBox { Name = "fileTypeComboBox", Location = new Point(90, 12), Width = 200, DropDownStyle = ComboBoxStyle.DropDownList, FormatString = null };
            foreach (var dataLakeType in DataLakeTypeEnum.GetDataLakeTypes())
            {
                fileTypeComboBox.Items.Add(dataLakeType);
            }
            fileTypeComboBox.SelectedIndex = 0;
            pathTextEdit = new TextEdit { Name = "pathTextEdit", Location = new Point(90, 44), Width = 360 };
            var browseSimpleButton = new SimpleButton { Name = "browseSimpleButton", Text = "Browse...", Location = new Point(456, 42), Size = new Size(80, 26) };
            importSimpleButton = new SimpleButton { Name = "importSimpleButton", Text = "Import", Location = new Point(370, 112), Size = new Size(80, 26), Enabled = false };
            var cancelSimpleButton = new SimpleButton { Name = "cancelSimpleButton", Text = "Cancel", Location = new Point(456, 112), Size = new Size(80, 26), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { fileTypeComboBox, pathTextEdit, browseSimpleButton, importSimpleButton, cancelSimpleButton });
            CancelButton = cancelSimpleButton;

            browseSimpleButton.Click += (s, e) => Browse();
            pathTextEdit.TextChanged += (s, e) => importSimpleButton.Enabled = !string.IsNullOrWhiteSpace(pathTextEdit.Text);
            importSimpleButton.Click += (s, e) => Import();
        }

        /// <summary>
        /// The objects read from the file; the ones added carry their new ObjectId.
        /// </summary>
        public IEnumerable<ObjectModel> ObjectModels { get; private set; } = Enumerable.Empty<ObjectModel>();

        private DataLakeTypeEnum.DataLakeType FileType => (DataLakeTypeEnum.DataLakeType)fileTypeComboBox.SelectedItem;

        private void Browse()
        {
            using var dialog = new OpenFileDialog { Title = "Choose a " + DataLakeTypeEnum.GetDisplayName(FileType) + " file" };
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                pathTextEdit.Text = dialog.FileName;
            }
        }

        private void Import()
        {
            try
            {
                var dataLakeImport = DataLakeImportFactory.GetDataLakeImport(objectType, FileType);
                string path = pathTextEdit.Text.Trim();
                // A Delta Lake table is a folder.
                var models = dataLakeImport.GetObjects(System.IO.Directory.Exists(path) ? new LocalFolderImportItem(path) : new LocalFileImportItem(path)).ToList();
                if (models.Count == 0)
                {
                    App.Tools.MessageBoxes.GeneralMessageBoxesHandling.Show("No objects were found in the file.", "Nothing to import",
                        MessageBoxButtons.OK, MessageBoxIcon.Information, null, 1, this);
                    return;
                }

                var processor = new DataLakeImportProcessor(containerId, containerTitle, objectType, navigationDataLayerController,
                    historyInserterService, null, null, customFieldsSupport);
                if (processor.ProcessImport(FileType, models, this))
                {
                    ObjectModels = models.Where(x => x.ObjectId.HasValue).ToList();
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, this);
            }
        }
    }
}
