/*
 * Tree selection mode: one item at 0, many items at 1.
 */
namespace Brivitro.App.UserControls.ObjectsTree;

public enum ObjectsTreeSelectMode
{
    Single = 0,
    Multiple = 1,
}
