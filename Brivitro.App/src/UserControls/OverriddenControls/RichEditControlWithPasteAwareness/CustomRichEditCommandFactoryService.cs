/*
 * Wraps the control's existing command factory. Paste-selection requests return the paste-aware
 * command, and every other command id is built by the wrapped factory.
 */
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.Services;
using System;

namespace Brivitro.App.UserControls.OverriddenControls.RichEditControlWithPasteAwareness
{
    public class CustomRichEditCommandFactoryService : IRichEditCommandFactoryService
    {
        readonly IRichEditCommandFactoryService service;
        readonly RichEditControl control;
        public EventHandler pasteEventHandler;

        public CustomRichEditCommandFactoryService(RichEditControl control, IRichEditCommandFactoryService service)
        {
            // Both arguments are required; a null one throws ArgumentNullException before any
            // field is set.
            ArgumentNullException.ThrowIfNull(control, "control");
            ArgumentNullException.ThrowIfNull(service, "service");
            this.control = control;
            this.service = service;
        }

        public RichEditCommand CreateCommand(RichEditCommandId id)
        {
            if (id == RichEditCommandId.PasteSelection)
            {
                return new CustomPasteSelectionCommand(control as IRichEditControlWithPasteAwareness);
            }

            // Any other id goes to the original factory unchanged.
            return service.CreateCommand(id);
        }
    }
}
