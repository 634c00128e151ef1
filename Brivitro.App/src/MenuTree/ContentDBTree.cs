/*
 * Navigation tree that also holds an OpenedContainer node, set and read by callers.
 */
namespace Brivitro.App.MenuTree
{
    public class ContentDBTree : DBTree
    {
        public DBTreeNode OpenedContainer { get; set; }
    }
}
