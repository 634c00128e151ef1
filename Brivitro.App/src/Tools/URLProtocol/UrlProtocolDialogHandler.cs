/*
 * Picks at most one error dialog to show after a Brivitro Desktop link was processed. It decides
 * from the parsed link arguments, their raw text, and whether the container and the object opened.
 * The branches are tested in order and the first match wins, so container problems hide object
 * problems. A parse failure is reported only when its raw value was present; a link that fits no
 * branch shows nothing.
 */
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.Shared.Enums;
using System;
using System.Windows.Forms;

namespace Brivitro.App.Tools.URLProtocol
{
    public class UrlProtocolDialogHandler : IUrlProtocolDialogHandler
    {
        public void ShowErrorDialogIfNeeded(UrlProtocolArgs args, bool objectOpened, bool containerOpened, Form owner)
        {
            // CASE: container was NOT found i.e. error was: ELSE case OR case when container was given as string, not id 
            if (!args.IsCorrectContainer() && !args.IsFolderOfContainers())
            {
                // The class text was present but could not be parsed, so ContainerDatabaseClass is
                // null.
                if (!args.ContainerDatabaseClass.HasValue && !string.IsNullOrEmpty(args.RawData?.RawContainerClass))
                {
                    GeneralMessageBoxesHandling.Show($"Error while processing Brivitro Desktop link: unrecognized documentation's class <b>{args.RawData.RawContainerClass}</b>.", "Incorrect documentation's class", icon: MessageBoxIcon.Error, owner: owner);
                }
                else if (args.ContainerId <= 0 && !string.IsNullOrEmpty(args.RawData?.RawContainerId))
                {
                    // The id text was present but parsed to zero or less, e.g. raw id "abc" gives
                    // a message naming "abc" and the lower-cased class.
                    string containerClass = SharedDatabaseClassEnum.TypeToStringForDisplay(args.ContainerDatabaseClass).ToLower();

                    GeneralMessageBoxesHandling.Show($"Error while processing Brivitro Desktop link: incorrect id <b>{args.RawData.RawContainerId}</b> of {containerClass}.", $"Incorrect id of {containerClass}", icon: MessageBoxIcon.Error, owner: owner);
                }
            }
            else if (containerOpened && args.IsCorrectObject() && !objectOpened)
            {
                // The container opened, but the object the link named could not be opened.
                string objectClass = SharedObjectTypeEnum.TypeToStringForSingle(args.ObjectType.Value);
                GeneralMessageBoxesHandling.Show($"Error while processing Brivitro Desktop link: {objectClass.ToLower()} with id {args.ObjectId} was not found.", $"{objectClass} not found", icon: MessageBoxIcon.Error, owner: owner);
            }
            else if(!containerOpened && !objectOpened)
            {
                // Nothing opened, so the container is reported by its class and parsed id.
                string class_ = SharedDatabaseClassEnum.TypeToStringForDisplay(args.ContainerDatabaseClass);
                GeneralMessageBoxesHandling.Show($"Error while processing Brivitro Desktop link: {class_.ToLower()} with id {args.ContainerId} was not found.", $"{class_} not found", icon: MessageBoxIcon.Error, owner: owner);
            }
            else if (!args.ObjectType.HasValue && !string.IsNullOrEmpty(args.RawData.RawObjectType))
            {
                GeneralMessageBoxesHandling.Show($"Error while processing Brivitro Desktop link: unrecognized object's type <b>{args.RawData.RawObjectType}</b>.", "Incorrect object", icon: MessageBoxIcon.Error, owner: owner);
            }
            else if (args.ObjectId <= 0 && !string.IsNullOrEmpty(args.RawData.RawObjectId))
            {
                string objectClass = SharedObjectTypeEnum.TypeToStringForSingle(args.ObjectType.Value).ToLower();

                GeneralMessageBoxesHandling.Show($"Error while processing Brivitro Desktop link: incorrect id <b>{args.RawData.RawObjectId}</b> of {objectClass}.", $"Incorrect id of {objectClass}", icon: MessageBoxIcon.Error, owner: owner);
            }
        }
    }
}
