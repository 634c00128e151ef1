using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;

namespace Brivitro.App.UserControls
{
    /// <summary>
    /// The bar above an object panel's grid: its caption, a button that opens the custom fields of
    /// the grid's rows and one that restores the grid's default view (it can be locked).
    /// </summary>
    public class GridPanelUserControl : UserControl
    {
        private readonly LabelControl captionLabelControl = new LabelControl { Dock = DockStyle.Left, AutoSize = true };
        private readonly FlowLayoutPanel buttonsPanel = new FlowLayoutPanel { Dock = DockStyle.Right, AutoSize = true, FlowDirection = FlowDirection.LeftToRight };
        private readonly SimpleButton customFieldsSimpleButton = new SimpleButton { Text = "Custom fields", Width = 100 };
        private readonly SimpleButton defaultViewSimpleButton = new SimpleButton { Text = "Default view", Width = 100 };

        private GridView gridView;

        /// <summary>Raised when the user asks to edit the custom fields shown in the grid.</summary>
        public event EventHandler CustomFields;

        /// <summary>Raised while the default view is being restored, before the grid is redrawn.</summary>
        public event Action BeforeEndUpdateSettingDefaultView;

        public GridPanelUserControl()
        {
            Height = 30;
            buttonsPanel.Controls.Add(customFieldsSimpleButton);
            buttonsPanel.Controls.Add(defaultViewSimpleButton);
            Controls.Add(captionLabelControl);
            Controls.Add(buttonsPanel);

            customFieldsSimpleButton.Click += (s, e) => CustomFields?.Invoke(this, EventArgs.Empty);
            defaultViewSimpleButton.Click += (s, e) => RestoreDefaultView();
        }

        /// <summary>
        /// Sets the caption and the grid whose view the panel restores; the custom fields button is
        /// shown when the rows have custom fields. On the first load the default view is applied.
        /// </summary>
        public void Initialize(string caption, bool hideCustomFieldsButton, GridView gridView, bool isInitialLoad)
        {
            captionLabelControl.Text = caption;
            customFieldsSimpleButton.Visible = !hideCustomFieldsButton;
            this.gridView = gridView;
            if (isInitialLoad)
            {
                RestoreDefaultView();
            }
        }

        /// <summary>
        /// Shows or hides the button that restores the default view (hidden while the view is locked).
        /// </summary>
        public void SetDefaultLockButtonVisibility(bool visible)
        {
            defaultViewSimpleButton.Visible = visible;
        }

        /// <summary>
        /// Puts the grid back to its default view; the owner sets which columns show while the grid
        /// is not redrawn.
        /// </summary>
        public void RestoreDefaultView()
        {
            gridView?.BeginUpdate();
            try
            {
                BeforeEndUpdateSettingDefaultView?.Invoke();
            }
            finally
            {
                gridView?.EndUpdate();
            }
        }
    }
}
