/*
 * A base control for dashboard items, where subclasses may override the panel style and the
 * height, which defaults to 26.
 */
using DevExpress.Utils.Layout;
using Brivitro.App.UserControls.Base;

namespace Brivitro.App.StewardHub.Controls.InfoPanels
{
	public class DashboardItemBase : BaseUserControl
	{
		public virtual TablePanelEntityStyle TablePanelEntityStyle { get; }
		public virtual int DashboardItemHeight { get; } = 26;

		public DashboardItemBase()
		{
		}
	}
}
