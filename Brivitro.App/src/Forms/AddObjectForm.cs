using Brivitro.App.Tools.Exceptions;
using Brivitro.CustomControls;
using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Brivitro.App.Forms
{
    /// <summary>
    /// Chooser shown before an object is added: two or three large buttons, each starting one way
    /// of adding it (design by hand, paste a document, import a file ...). The dialog closes with
    /// OK once the chosen way has added the object.
    /// </summary>
    public class AddObjectForm : BaseXtraForm
    {
        private readonly FlowLayoutPanel buttonsPanel;

        public AddObjectForm()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            StartPosition = FormStartPosition.CenterParent;

            buttonsPanel = new FlowLayoutPanel
            {
                Name = "buttonsPanel",
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                FlowDirection = FlowDirection.LeftToRight,
                WrapContents = false,
                Padding = new Padding(12),
                Dock = DockStyle.Fill
            };
            Controls.Add(buttonsPanel);
        }

        public void Initialize(string title, string firstButtonText, Action firstButtonAction, Image firstButtonImage,
            string secondButtonText, Action secondButtonAction, Image secondButtonImage)
        {
            Text = title;
            buttonsPanel.Controls.Clear();
            AddButton(firstButtonText, firstButtonAction, firstButtonImage);
            AddButton(secondButtonText, secondButtonAction, secondButtonImage);
        }

        public void Initialize(string title, string firstButtonText, Action firstButtonAction, Image firstButtonImage,
            string secondButtonText, Action secondButtonAction, Image secondButtonImage,
            string thirdButtonText, Action thirdButtonAction, Image thirdButtonImage)
        {
            Initialize(title, firstButtonText, firstButtonAction, firstButtonImage, secondButtonText, secondButtonAction, secondButtonImage);
            AddButton(thirdButtonText, thirdButtonAction, thirdButtonImage);
        }

        /// <summary>
        /// Runs one way of adding the object; when it reports the object added, the chooser closes
        /// with OK, otherwise it stays open for another choice.
        /// </summary>
        public void ProcessAddObjectForm(Func<bool> addObject)
        {
            try
            {
                if (addObject())
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, this);
            }
        }

        private void AddButton(string text, Action action, Image image)
        {
            var button = new SimpleButton
            {
                Text = text,
                Size = new Size(170, 110),
                Margin = new Padding(6),
                Image = image,
                ImageAlign = ContentAlignment.TopCenter,
                TextImageRelation = TextImageRelation.ImageAboveText
            };
            button.Click += (s, e) => action?.Invoke();
            buttonsPanel.Controls.Add(button);
        }
    }
}
