/*
 * Supplies no-op asynchronous hooks for loading parameters and for approving or rejecting the
 * current object or suggestions, and each returns an already-completed task until a derived view
 * overrides it. Derived views call OnRowCompleted to notify subscribers of RowCompleted. A shared
 * display-text handler summarizes the selection in checked combo boxes.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Brivitro.App.UserControls.Base;
using DevExpress.XtraEditors.Controls;
using Brivitro.App.Tools.Exceptions;

namespace Brivitro.App.StewardHub.Controls.OptionViews
{
    public class BaseStewardHubOptionView : BaseUserControl
    {
        public event Action RowCompleted;

        public virtual Task SetParametersAsync(object focusedObject, CancellationTokenSource cancellationTokenSource)
        {
            return Task.CompletedTask;
        }

        public virtual Task ApproveCurrentObjectAsync()
        {
            return Task.CompletedTask;
        }

        public virtual Task RejectCurrentObjectAsync()
        {
            return Task.CompletedTask;
        }

        public virtual Task ApproveSuggestionAsync(object objectForApproving)
        {
            return Task.CompletedTask;
        }

        public virtual Task RejectSuggestionAsync(object[] objectsForRejecting)
        {
            return Task.CompletedTask;
        }
        /// <summary>
        /// The null-conditional invoke makes this a no-op when nothing has subscribed to
        /// RowCompleted.
        /// </summary>
        protected void OnRowCompleted()
        {
            RowCompleted?.Invoke();
        }

        /// <summary>
        /// Empty text becomes "No objects selected". Otherwise, if every item is checked, the text
        /// becomes "All objects". A partial selection keeps its default text.
        /// </summary>
        protected void ObjectTypeChooserComboBoxEdit_CustomDisplayTextEvent(object sender, CustomDisplayTextEventArgs e)
        {
            if (!(sender is CheckedComboBoxEdit combo))
            {
                return;
            }

            try
            {
                if (string.IsNullOrEmpty(e.DisplayText))
                {
                    e.DisplayText = "No objects selected";
                }
                else if (combo.Properties.Items.Cast<CheckedListBoxItem>().All(x => x.CheckState == CheckState.Checked))
                {
                    e.DisplayText = "All objects";
                }
            }
            catch (Exception ex)
            {
                // Exceptions go to the general handler with the owning form instead of escaping
                // the event.
                GeneralExceptionHandling.Handle(ex, FindForm());
            }
        }
    }
}
