/*
 * Gives a model one read-write ToolTipModel property.
 */
namespace Brivitro.App.Onboarding.Home.Model.Interfaces
{
    public interface IToolTip
    {
        ToolTipModel ToolTip { get; set; }
    }
}
