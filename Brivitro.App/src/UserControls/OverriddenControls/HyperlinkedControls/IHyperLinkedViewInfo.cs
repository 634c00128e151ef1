/*
 * Hit-tests a point for hyperlinked text and returns the object linked there.
 */
using System.Drawing;

namespace Brivitro.App.UserControls.OverriddenControls.HyperlinkedControls;


internal interface IHyperLinkedViewInfo
{
    object GetHyperlinkedObject(Point location);
    bool LocationOverHyperlinkedText(Point location);
}
