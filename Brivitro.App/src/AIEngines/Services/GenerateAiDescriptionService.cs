using System;
using Brivitro.App.Licences;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Shared.Enums;
using DevExpress.XtraBars;

namespace Brivitro.App.AIEngines.Services
{
    /// <summary>
    /// AI descriptions are written in the Brivitro Portal; the button is offered only with a
    /// licence that includes AI documentation.
    /// </summary>
    public class GenerateAiDescriptionService : IGenerateAiDescriptionService
    {
        private const string BUTTON_CAPTION = "Generate AI description";
        private const string NOT_LICENSED_HINT = "AI documentation is not available in your licence.";

        private static bool IsLicensed => Functionalities.HasFunctionality(FunctionalityEnum.Functionality.AIAutoDocumentation);

        public BarButtonItem GetGenerateAIDescriptionButton(BarManager barManager)
        {
            ArgumentNullException.ThrowIfNull(barManager, nameof(barManager));

            var button = new BarButtonItem(barManager, BUTTON_CAPTION)
            {
                Enabled = IsLicensed
            };
            if (!button.Enabled)
            {
                button.Hint = NOT_LICENSED_HINT;
            }

            return button;
        }

        /// <summary>
        /// The button shows only for an object of a known type and only with the licence.
        /// </summary>
        public void SetGenerateAIDescriptionButton(BarButtonItem button, PopupMenu popupMenu, SharedObjectTypeEnum.ObjectType? objectType)
        {
            if (button == null)
            {
                return;
            }

            button.Visibility = objectType.HasValue && IsLicensed ? BarItemVisibility.Always : BarItemVisibility.Never;
        }
    }
}
