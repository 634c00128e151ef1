/*
 * Switches the shown tab by a nullable object type.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.App.UserControls.PanelControls.Appearance;

public interface ITabChangable
{
    void ChangeTab(SharedObjectTypeEnum.ObjectType? type);
}
