/*
 * Contract for persisting ERD nodes: combined insert-or-update, separate insert and update, and
 * delete by id, each returning a bool with an optional owner form.
 */
using System.Collections.Generic;
using Brivitro.App.Tools.ERD.Diagram;
using System.Windows.Forms;

namespace Brivitro.App.Erd.Services;

public interface IErdNodeManager
{
    bool InsertOrUpdateNode(IEnumerable<Node> nodes, Form owner = null);
    bool DeleteNodes(IEnumerable<int> idsToDelete, Form owner = null);
    /// <summary>
    /// Takes IList rather than IEnumerable, so callers must pass a list.
    /// </summary>
    bool InsertNodes(IList<Node> nodesToInsert, Form owner = null);
    bool UpdateNodes(IEnumerable<Node> nodesToUpdate, Form owner = null);
}
