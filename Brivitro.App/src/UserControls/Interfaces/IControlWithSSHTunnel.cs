/*
 * Control exposing its database row, host and port editors, default port label and a settable SSH
 * auto-connect flag.
 */
using Brivitro.App.Classes.Synchronize;
using DevExpress.XtraEditors;

namespace Brivitro.App.UserControls.Interfaces;

public interface IControlWithSSHTunnel
{
    DatabaseRow DatabaseRow { get; }
    TextEdit HostTextEdit { get; }
    TextEdit PortTextEdit { get; }
    LabelControl DefaultPortLabel { get; }
    bool SSHAutoConnect { get; set; }
}
