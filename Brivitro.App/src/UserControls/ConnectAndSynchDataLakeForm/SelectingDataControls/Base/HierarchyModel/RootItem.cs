/*
 * Top of the tree, whose only child is a computer node labelled Server; each call builds a new
 * child.
 */
using System.Linq;

namespace Brivitro.App.UserControls.ConnectAndSynchDataLakeForm.SelectingDataControls.Base.HierarchyModel
{
    public class RootItem : Item
    {
        public RootItem() : base("Root")
        {
        }

        public override System.Collections.Generic.List<Item> GetChildItems()
        {
            return new[]
            {
                new ComputerItem("Server")
            }.ToList<Item>();
        }
    }
}
