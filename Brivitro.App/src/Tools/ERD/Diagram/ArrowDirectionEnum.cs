/*
 * Four arrow directions in clockwise order starting from Up, numbered 0 to 3.
 */
namespace Brivitro.App.Tools.ERD.Diagram
{
    public enum ArrowDirectionEnum
    {
        Up,
        Right,
        Down,
        Left
    }
}
