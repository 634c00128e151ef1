/*
 * Copies objects, text or images to the Windows clipboard and turns any failure into an error
 * dialog instead of an exception. SetText and SetImage both go through SetDataObject, which lets
 * the framework retry a busy clipboard before giving up.
 */
using Brivitro.App.Tools.MessageBoxes;
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Brivitro.App.Tools.UI;
public static class ClipboardSupport
{
    public const int RETRY_TIMES = 5;
    public const int RETRY_DELAY = 200; // ms
    public const string INACCESSIBLE_CLIPBOARD_TEXT = "The clipboard is currently inaccessible, likely due to its use by another application. Please ensure that no other programs are interacting with the clipboard and try again. If the issue persists, restarting the system may help to resolve the problem.";

    public static void SetDataObject(object data, Form owner = null)
    {
        try
        {
            // Passing false means the data is not kept on the clipboard after the application
            // exits, and the framework makes up to 5 attempts 200 ms apart before throwing
            // ExternalException.
            Clipboard.SetDataObject(data, false, RETRY_TIMES, RETRY_DELAY);
        }
        catch (ExternalException)
        {
            GeneralMessageBoxesHandling.Show(
                INACCESSIBLE_CLIPBOARD_TEXT,
                "Error",
                icon: MessageBoxIcon.Error);
            // Clearing is best-effort: a second clipboard failure is swallowed, so the dialog
            // above stays the only report.
            try
            {
                Clipboard.Clear();
            }
            catch (ExternalException)
            {
            }
        }
        catch (Exception ex)
        {
            GeneralMessageBoxesHandling.Show(
                "Unable to copy to clipboard.",
                "Error",
                MessageBoxButtons.OK,
                MessageBoxIcon.Error,
                ex.Message,
                owner: owner);
        }
    }

    public static void SetText(string data, Form owner = null)
    {
        SetDataObject(data, owner);
    }

    internal static void SetImage(Image data)
    {
        SetDataObject(data);
    }
}
