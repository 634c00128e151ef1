/*
 * Shows an error dialog over owner when needed, given the arguments and whether the object and
 * container opened.
 */
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace Brivitro.App.Tools.URLProtocol;

public interface IUrlProtocolDialogHandler
{
    void ShowErrorDialogIfNeeded(UrlProtocolArgs args, bool objectOpened, bool containerOpened, Form owner);
}
