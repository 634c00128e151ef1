namespace Brivitro.App.MenuTree.Views
{
    /// <summary>
    /// The two ways a container's contents can be shown in the navigation tree.
    /// </summary>
    public enum ViewType
    {
        TreeView,
        FlatView,

        /// <summary>The objects are being added (insert mode); some summary buttons show only then.</summary>
        Insert
    }
}
