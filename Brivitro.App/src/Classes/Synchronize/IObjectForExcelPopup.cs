/*
 * Exposes an imported object to Excel integration popups and builds its filter-item text by
 * default from the object's node data and display name.
 */
using Brivitro.App.Classes.Synchronize.Tools;
using Brivitro.App.Tools;
using Brivitro.Model.Data.Common;
using Brivitro.Model.Data.OtherObjects;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Classes.Synchronize
{
    /// <summary>
    /// Basic interface for imported objects for Excel integration popups
    /// </summary>
    public interface IObjectForExcelPopup
    {
        string IdWithBraces { get; }
        string DisplayNameForPopup { get; }
        NodeForHyperLinkEdit ObjectNode { get; }

        public string GetTextForExcelFilterItem()
        {
            // The icon key becomes an inline image tag before the name, for example
            // "<image=K;align=center> Orders".
            string iconKey = IconsSupport.GetImageKey(IconsSupport.GetObjectImageByNodeData(ObjectNode.NodeData));
            return $"<image={iconKey};align=center> {DisplayNameForPopup}";
        }
    }
}
