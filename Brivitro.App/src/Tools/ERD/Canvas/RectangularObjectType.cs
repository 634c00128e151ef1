/*
 * Kinds of rectangular canvas objects; Node is the zero default.
 */
namespace Brivitro.App.Tools.ERD.Canvas
{
    public enum RectangularObjectType
    {
        Node,
        PostIt,
    }
}
