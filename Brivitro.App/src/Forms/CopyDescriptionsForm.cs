using Brivitro.App.Databases.Services;
using Brivitro.App.MenuTree;
using Brivitro.App.Tools.Exceptions;
using Brivitro.CustomControls;
using Brivitro.Model.Data.Documentations;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Brivitro.App.Forms
{
    /// <summary>
    /// Dialog that copies what one documentation holds into another of the repository: the titles
    /// and descriptions onto the matching objects, and optionally the objects users added. After OK
    /// the documentation copied to is in Destination.
    /// </summary>
    public class CopyDescriptionsForm : BaseXtraForm
    {
        private readonly DBTreeNode source;
        private readonly IDatabaseCopyService databaseCopyService;
        private readonly ComboBox destinationComboBox;
        private readonly CheckEdit descriptionsCheckEdit;
        private readonly CheckEdit userObjectsCheckEdit;

        public CopyDescriptionsForm(Form parentForm, DBTreeNode source, IEnumerable<DocumentationForMenuObject> destinations,
            IDatabaseCopyService databaseCopyService)
        {
            Owner = parentForm;
            this.source = source;
            this.databaseCopyService = databaseCopyService;

            Text = "Copy descriptions from " + source.Title;
            Size = new Size(480, 210);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;

            Controls.Add(new LabelControl { Text = "Copy to:", Location = new Point(12, 16) });
            destinationComboBox = new ComboBox { Name = "destinationComboBox", Location = new Point(90, 12), Width = 360, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = nameof(DocumentationForMenuObject.Title) };
            destinationComboBox.Items.AddRange(destinations.Where(x => x.DatabaseId != source.Id).OrderBy(x => x.Title).ToArray());
            descriptionsCheckEdit = new CheckEdit { Name = "descriptionsCheckEdit", Text = "Titles and descriptions", Location = new Point(90, 48), Width = 360, Checked = true };
            userObjectsCheckEdit = new CheckEdit { Name = "userObjectsCheckEdit", Text = "Objects, columns and parameters added by users", Location = new Point(90, 76), Width = 360 };
            var copySimpleButton = new SimpleButton { Name = "copySimpleButton", Text = "Copy", Location = new Point(284, 130), Size = new Size(80, 26), Enabled = false };
            var cancelSimpleButton = new SimpleButton { Name = "cancelSimpleButton", Text = "Cancel", Location = new Point(370, 130), Size = new Size(80, 26), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { destinationComboBox, descriptionsCheckEdit, userObjectsCheckEdit, copySimpleButton, cancelSimpleButton });
            CancelButton = cancelSimpleButton;

            destinationComboBox.SelectedIndexChanged += (s, e) => copySimpleButton.Enabled = Destination != null;
            copySimpleButton.Click += (s, e) => Copy();
        }

        public DocumentationForMenuObject Destination => destinationComboBox.SelectedItem as DocumentationForMenuObject;

        private void Copy()
        {
            try
            {
                databaseCopyService.CopyDatabase(source.Id, Destination.DatabaseId, StaticData.CurrentRepository, StaticData.CurrentRepository,
                    descriptionsCheckEdit.Checked ? 1 : 0, userObjectsCheckEdit.Checked ? 1 : 0);
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while copying descriptions:", this);
            }
        }
    }
}
