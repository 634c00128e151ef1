/*
 * Abstract menu-tree node that leaves every IMenuTreeItem member to subclasses except Parent. Only
 * subclasses can set Parent.
 */
using System.Collections.Generic;
using Brivitro.App.DataRepository.Models;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree
{
    internal abstract class ObjectWithLinkedObjects : IMenuTreeItem
    {
        public abstract string Id { get; }
        public abstract string ObjectId { get; }
        public abstract string MenuType { get; }
        public abstract string MenuSubtype { get; }
        public abstract bool IsUserDefined { get; }
        public abstract string MenuName { get; }
        public abstract string TypeStringForExport { get; }
        public abstract IEnumerable<string> ColumnNames { get; }
        public abstract IEnumerable<IMenuTreeItem> MenuChildren { get; }
        /// <summary>
        /// Each subclass exposes its underlying model through this method as an
        /// IObjectWithLinkedObjects.
        /// </summary>
        protected abstract IObjectWithLinkedObjects GetIModel();
        public IMenuTreeItem Parent { get; protected set; }
    }
}
