/*
 * Event data pairing a tree node with a flag; the constructor always sets Value, though handlers
 * may later set it to null.
 */
using Brivitro.App.MenuTree;
using System;

namespace Brivitro.App.Data.EventArgsDef
{
    internal class RibbonEventArgs : EventArgs
    {
        public bool? Value { get; set; }
        public DBTreeNode Node { get; }

        public RibbonEventArgs(bool value, DBTreeNode node)
        {
            Value = value;
            Node = node;
        }
    }
}
