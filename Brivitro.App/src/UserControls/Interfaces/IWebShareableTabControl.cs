/*
 * Tab control that exposes the name its tab uses on the web.
 */
namespace Brivitro.App.UserControls.Interfaces;

public interface IWebShareableTabControl
{
    string TabNameInWeb { get; }
}
