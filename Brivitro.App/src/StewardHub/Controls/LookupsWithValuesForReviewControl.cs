using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Brivitro.App.StewardHub.Controls.OptionViews;
using Brivitro.Model.Data.StewardHub.Models;
using DevExpress.XtraEditors;

namespace Brivitro.App.StewardHub.Controls
{
    /// <summary>
    /// Steward Hub view for one lookup whose values wait for review: it tells how many values wait
    /// and where they are reviewed (the lookup's "For review" tab).
    /// </summary>
    public class LookupsWithValuesForReviewControl : BaseStewardHubOptionView
    {
        private readonly LabelControl infoLabelControl = new LabelControl { Dock = DockStyle.Fill, AutoSize = false };

        public LookupsWithValuesForReviewControl()
        {
            Controls.Add(infoLabelControl);
            ShowLookup(null);
        }

        public override Task SetParametersAsync(object focusedObject, CancellationTokenSource cancellationTokenSource)
        {
            ShowLookup(focusedObject as LookupForStewardHub);
            return Task.CompletedTask;
        }

        private void ShowLookup(LookupForStewardHub lookup)
        {
            infoLabelControl.Text = lookup == null
                ? "🛈 Select a lookup on the left to see its values for review."
                : $"Lookup {lookup.NameWithTitle} ({lookup.DatabaseTitle}) has {lookup.Counter} value{(lookup.Counter == 1 ? null : "s")} for review."
                    + " Open the lookup and review them on its \"For review\" tab.";
        }
    }
}
