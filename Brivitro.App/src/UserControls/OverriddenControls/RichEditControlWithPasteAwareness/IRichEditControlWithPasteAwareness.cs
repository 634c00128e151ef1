/*
 * Rich edit control with a paste event, plus TriggerTextPastedEvent to raise it.
 */
using DevExpress.XtraRichEdit;
using System;

namespace Brivitro.App.UserControls.OverriddenControls.RichEditControlWithPasteAwareness;

public interface IRichEditControlWithPasteAwareness : IRichEditControl
{
    event EventHandler TextPastedEvent;
    void TriggerTextPastedEvent();
}
