/*
 * A rich edit control that raises TextPastedEvent after plain-text pastes. It does this by putting
 * the wrapping command factory into its service container during construction.
 */
using DevExpress.Utils.Commands;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.Services;
using System;
using System.ComponentModel;

namespace Brivitro.App.UserControls.OverriddenControls.RichEditControlWithPasteAwareness
{
    public class RichEditControlWithPasteAwareness : RichEditUserControl, IRichEditControlWithPasteAwareness, ICommandAwareControl<RichEditCommandId>
    {
        public RichEditControlWithPasteAwareness() : base()
        {
            // The current factory is fetched before it is removed, so the wrapper can delegate to
            // it; the wrapper then takes its place.
            var service = GetService<IRichEditCommandFactoryService>();
            var serviceWrapper = new CustomRichEditCommandFactoryService(this, service);
            RemoveService(typeof(IRichEditCommandFactoryService));
            AddService(typeof(IRichEditCommandFactoryService), serviceWrapper);
        }

        [Browsable(true)]
        public event EventHandler TextPastedEvent;

        public void TriggerTextPastedEvent()
        {
            // The event is raised with null event args.
            TextPastedEvent?.Invoke(this, null);
        }
    }
}
