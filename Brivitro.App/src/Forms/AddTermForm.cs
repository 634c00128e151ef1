/*
 * Collects a title and a type for a new glossary term. The type list comes from the controller's
 * term types, ordered by Sort and then Title, and starts on the type whose id matches initialType,
 * or else on the first. Add is enabled only while the title holds non-whitespace text. After the
 * dialog returns, the caller reads the result through GetTermTitle and GetTermTypeId.
 */
using Brivitro.App.MenuTree.Controllers;
using Brivitro.CustomControls;
using Brivitro.Repository.EntityFrameworkModel.Models;
using DevExpress.XtraEditors;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Brivitro.App.Forms
{
    /// <summary>
    /// Dialog that asks for a new glossary term's title and type. OK is possible only with a
    /// title.
    /// </summary>
    public class AddTermForm : BaseXtraForm
    {
        private readonly TextEdit titleTextEdit;
        private readonly ComboBox typeComboBox;
        private readonly SimpleButton addSimpleButton;
        private readonly SimpleButton cancelSimpleButton;

        public AddTermForm(INavigationDataLayerController navigationDataLayerController, GlossaryTermTypes initialType, string initialTermTitle)
        {
            Text = "Add Term";
            Size = new Size(440, 180);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;

            Controls.Add(new LabelControl { Text = "Title:", Location = new Point(12, 16) });
            Controls.Add(new LabelControl { Text = "Type:", Location = new Point(12, 50) });
            titleTextEdit = new TextEdit { Name = "titleTextEdit", Location = new Point(70, 12), Width = 340, Text = initialTermTitle ?? string.Empty };
            typeComboBox = new ComboBox { Name = "typeComboBox", Location = new Point(70, 46), Width = 340, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = nameof(GlossaryTermTypes.Title) };
            // The button's DialogResult closes the dialog with OK, so no click handler is needed.
            addSimpleButton = new SimpleButton { Name = "addSimpleButton", Text = "Add", Location = new Point(244, 100), Size = new Size(80, 26), DialogResult = DialogResult.OK };
            cancelSimpleButton = new SimpleButton { Name = "cancelSimpleButton", Text = "Cancel", Location = new Point(330, 100), Size = new Size(80, 26), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { titleTextEdit, typeComboBox, addSimpleButton, cancelSimpleButton });
            AcceptButton = addSimpleButton;
            CancelButton = cancelSimpleButton;

            var termTypes = navigationDataLayerController.GetTermTypesObjects().Values.OrderBy(x => x.Sort).ThenBy(x => x.Title).ToList();
            foreach (var termType in termTypes)
            {
                typeComboBox.Items.Add(termType);
            }
            // A null initialType, or one whose id is not in the list, falls back to the first
            // type; with no types nothing is selected and GetTermTypeId returns null.
            typeComboBox.SelectedItem = termTypes.FirstOrDefault(x => x.TermTypeId == initialType?.TermTypeId) ?? termTypes.FirstOrDefault();

            titleTextEdit.TextChanged += (s, e) => SetButtonEnability();
            // Called once here so Add starts disabled when the initial title is null or blank.
            SetButtonEnability();
        }

        public string GetTermTitle()
        {
            // Trimmed, so "  Revenue " is returned as "Revenue"; SetButtonEnability ignores
            // surrounding whitespace in the same way.
            return titleTextEdit.Text?.Trim();
        }

        public int? GetTermTypeId()
        {
            return (typeComboBox.SelectedItem as GlossaryTermTypes)?.TermTypeId;
        }

        private void SetButtonEnability()
        {
            addSimpleButton.Enabled = !string.IsNullOrWhiteSpace(titleTextEdit.Text);
        }
    }
}
