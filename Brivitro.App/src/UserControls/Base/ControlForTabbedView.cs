using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking2010.Views;

namespace Brivitro.App.UserControls.Base;

/// <summary>
/// Screen hosted as a document in a tabbed view; it keeps separate HTML and plain captions and
/// saves on Ctrl+S.
/// </summary>
public class ControlForTabbedView : BaseUserControl
{
    /// <summary>
    /// Usercontrol's parent document in the tabbed view (external Devexpress component)
    /// </summary>
    public BaseDocument ParentDocument { get; set; }

    /// <summary>
    /// Used for setting the base parent document caption.
    /// </summary>
    public string ParentDocumentBaseCaption { get; set; }


    /// <summary>
    /// Used for setting the parent document caption on tabs.
    /// </summary>
    public string ParentDocumentHTMLCaption { get; set; }

    /// <summary>
    /// Used for setting the parent document caption on floating windows.
    /// </summary>
    public string ParentDocumentNoHTMLCaption { get; set; }

    private bool isSetToBeVisible = true;
    public bool IsSetToBeVisible
    {
        get { return isSetToBeVisible; }
        // Stores the flag and sets Visible together, so the two stay in step when set through this
        // property.
        set { Visible = isSetToBeVisible = value; }
    }

    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
        try
        {
            // Returning true consumes Ctrl+S so child controls never see it; any other key, or a
            // failed save, falls through to base.
            if (keyData == (Keys.Control | Keys.S))
            {
                Forms.BrivitroDesktop.MainForm?.SaveVisibleControl();
                return true;
            }
        }
        catch (Exception ex)
        {
            Tools.Exceptions.GeneralExceptionHandling.Handle(ex, FindForm());
        }
        return base.ProcessCmdKey(ref msg, keyData);
    }

    public void SetParentDocumentCaptionWithCounter(Color foreColor, Color backColor, int counter)
    {
        // Example: base "Items", white on red, 3 gives "Items
        // <color=255,255,255><backcolor=255,0,0> 3 </backcolor></color>", and the plain form is
        // "Items [3]".
        string captionColor = $"{ParentDocumentBaseCaption} <color={foreColor.R},{foreColor.G},{foreColor.B}>" +
                              $"<backcolor={backColor.R},{backColor.G},{backColor.B}> {counter} </backcolor></color>";
        string captionNoColor = $"{ParentDocumentBaseCaption} [{counter}]";
        SetParentDocumentCaptions(captionColor, captionNoColor);
    }

    public void SetParentDocumentCaptions(string caption)
    {
        ParentDocumentHTMLCaption = caption;
        ParentDocumentNoHTMLCaption = caption;
        // Needs ParentDocument set; it writes the caption directly, with no check for floating or
        // the "*" marker.
        ParentDocument.Caption = caption;
    }

    protected void SetParentDocumentCaptions(string htmlCaption, string noHtmlCaption)
    {
        ParentDocumentHTMLCaption = htmlCaption;
        ParentDocumentNoHTMLCaption = noHtmlCaption;
        SetParentDocumentCaption();
    }

    /// <summary>
    /// changes Parent document caption acoording to editing status;
    /// it's using different string, because HTMLCaption doesn't work in document's window
    /// </summary>
    public void SetParentDocumentCaption()
    {
        // Floating windows can't render HTML, so they get the plain caption.
        if (ParentDocument.IsFloating)
        {
            // Keeps an existing "*" edit marker when the new caption lacks one, so unsaved state
            // isn't lost.
            if (ParentDocument.Caption.EndsWith("*") && !ParentDocumentNoHTMLCaption.EndsWith("*"))
            {
                ParentDocument.Caption = ParentDocumentNoHTMLCaption + "*";
            }
            else
            {
                ParentDocument.Caption = ParentDocumentNoHTMLCaption;
            }
        }
        else
        {
            if (ParentDocument.Caption.EndsWith("*") && !ParentDocumentHTMLCaption.EndsWith("*"))
            {
                ParentDocument.Caption = ParentDocumentHTMLCaption + "*";
            }
            else
            {
                ParentDocument.Caption = ParentDocumentHTMLCaption;
            }
        }
    }

    public void Activate()
    {
        ParentDocument.Manager.View.ActivateDocument(this);
    }
}
