/*
 * Identifies an end of a diagram link: From is 0, To is 1.
 */
namespace Brivitro.App.Tools.ERD.Diagram
{
    public enum LinkSideEnum
    {
        From,
        To
    }
}
