using System.Collections.Generic;

namespace Brivitro.Model.Data.Common.Interfaces.DragDrop
{
    /// <summary>
    /// Several objects dragged together, as the drag data of a grid or tree.
    /// </summary>
    public class DraggedObjects
    {
        public DraggedObjects(IList<INavigationDraggable> objects)
        {
            Objects = objects ?? new List<INavigationDraggable>();
        }

        public IList<INavigationDraggable> Objects { get; }
    }
}
