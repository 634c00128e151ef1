/*
 * Builds a single DevExpress ComboBoxEdit that draws each status item through an HTML/CSS template
 * and hands that same instance out from Create. The constructor sets up the whole editor and wires
 * two handlers: CustomizeItem paints each item's colour dot inside the template, and
 * CustomDisplayText turns the closed editor's value into an image tag plus a bold name. Create
 * returns the one stored editor, so every call on the same factory yields the same control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using Brivitro.App.Workflows.Models;
using DevExpress.Utils.Html;
using Brivitro.App.Workflows.Controllers;
using Brivitro.App.Tools.Exceptions;

namespace Brivitro.App.Workflows.Controls
{
    internal class WorkflowStatusComboBoxFactory
    {
        /// <summary>
        /// Created once with the factory; Create never makes a new one, so the result can be placed
        /// on only one parent at a time.
        /// </summary>
        private readonly ComboBoxEdit comboBoxEdit = new ComboBoxEdit();
        /// <summary>
        /// ${Name} and ${Description} are filled from the bound item's properties, and the id
        /// "scolor" is what CustomizeItem looks up, so renaming it silently stops the colour dots.
        /// </summary>
        private const string TEMPLATE_HTML = "<div class=\"root\">\r\n\t<div class=\"content\">\r\n\t\t<div class=\"statuscolor\" id=\"scolor\"></div>\r\n\t\t<div class=\"status\">\r\n\t\t\t<div class=\"statusname\">${Name}</div>\r\n\t\t\t<div class=\"statusdesc\">${Description}</div>\r\n\t\t</div>\r\n\t</div>\r\n</div>";

        private const string TEMPLATE_CSS = ".root {\r\n\tfont-family: \"Tahoma\";\r\n\tfont-size: 8.25pt;\r\n\tbackground-color: @Window;\r\n\tborder: none;\r\n\tmin-height: 50px;\r\n}\r\n.content {\r\n\tmargin: 10px;\r\n\tdisplay: flex;\r\n\tflex-direction: row;\r\n}\r\n.statuscolor{\r\n\tmargin-right: 5px;\r\n\tmargin-top: 2px;\r\n\tborder-radius: 20px;\r\n\twidth: 10px;\r\n\theight: 10px;\r\n\tflex-shrink: 0;\r\n\tflex-grow: 0;\r\n\t/*background-color: @Danger;*/\r\n}\r\n\r\n.status\r\n{\r\n\tmargin-left: 5px;\r\n}\r\n\r\n.statusname{\r\n\tfont-weight:bold;\r\n\tmargin-bottom: 5px;\r\n\tcolor: @ControlText;\r\n}\r\n.statusdesc{\r\n\tcolor: rgb(128, 128, 128);\r\n}\r\n\r\n.root:hover  {background-color: @Highlight; }";

        public WorkflowStatusComboBoxFactory()
        {
            var htmlTemplate = new HtmlTemplate(TEMPLATE_HTML, TEMPLATE_CSS);

            comboBoxEdit.Location = new Point(3, 3);
            comboBoxEdit.Name = "workflowComboBoxEdit";
            comboBoxEdit.Properties.AllowFocused = false;
            comboBoxEdit.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            comboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                                new EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            comboBoxEdit.Properties.DropDownRows = 6;
            comboBoxEdit.Properties.HtmlTemplates.AddRange(new HtmlTemplate[] {htmlTemplate });
            comboBoxEdit.Properties.ItemAutoHeight = true;
            comboBoxEdit.Properties.PopupFormMinSize = new Size(260, 445);
            // HideTextEditor stops typing, so a value can only be picked from the popup.
            comboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            comboBoxEdit.Properties.CustomizeItem += workflowComboBoxEdit_Properties_CustomizeItem;
            comboBoxEdit.Size = new Size(150, 20);
            comboBoxEdit.TabIndex = 0;
            // AllowHtmlDraw being true is what makes the <image> and <b> tags from this handler
            // render instead of showing as text.
            comboBoxEdit.CustomDisplayText += workflowComboBoxEdit_CustomDisplayText;
        }

        public ComboBoxEdit Create()
        {
            return comboBoxEdit;
        }

        private void workflowComboBoxEdit_Properties_CustomizeItem(object sender, CustomizeComboBoxItemEventArgs e)
        {
            try
            {
                var divElement = e.HtmlElement.FindElementById("scolor");
                // Anything that is not a WorkflowStatusObject, or has a null colour string, falls
                // back to the white constant; the string is hex without '#', e.g. "FF0000" becomes
                // "#FF0000" below.
                var color = (e.DataItem as WorkflowStatusObject)?.CurrentColorString ?? WorkflowConstants.ColorWhiteInHex;

                // The colour is worked out first, but nothing is styled if the template has no
                // "scolor" element.
                if (divElement is null)
                    return;

                divElement.Style.SetBackgroundColor($"#{color}");
            }
            catch (Exception ex)
            {
                // Errors from the error handler itself are swallowed, so nothing leaves the
                // item-drawing event.
                try
                {
                    // FindForm returns null while the editor is not yet on a form, and the handler
                    // is then given no owner.
                    GeneralExceptionHandling.Handle(ex, comboBoxEdit.FindForm());
                }
                catch
                { }
            }
        }

        private void workflowComboBoxEdit_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            // Values of any other type keep the editor's default display text.
            var workflow = e.Value as WorkflowStatusObject;
            if (workflow != null)
            {
                e.DisplayText = $"<image={workflow.CurrentColorString}> <b>{workflow.Name}</b>";
            }
        }
    }
}
