/*
 * Delegate signature for canvas mouse handlers taking a sender and CMouseEventArgs.
 */
namespace Brivitro.App.Tools.ERD.Canvas.CanvasEventHandlers
{
	public delegate void CMouseEvent(object sender, CMouseEventArgs e);
}
