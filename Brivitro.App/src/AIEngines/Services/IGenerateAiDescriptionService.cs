using Brivitro.Shared.Enums;
using DevExpress.XtraBars;

namespace Brivitro.App.AIEngines.Services
{
    /// <summary>
    /// The menu button that opens the AI description of an object in the Brivitro Portal.
    /// </summary>
    public interface IGenerateAiDescriptionService
    {
        /// <summary>
        /// A new button with the look and the licence state of the action; the caller adds what it
        /// opens.
        /// </summary>
        BarButtonItem GetGenerateAIDescriptionButton(BarManager barManager);

        /// <summary>
        /// Shows or hides an existing button of a menu for the objects of the given type.
        /// </summary>
        void SetGenerateAIDescriptionButton(BarButtonItem button, PopupMenu popupMenu, SharedObjectTypeEnum.ObjectType? objectType);
    }
}
