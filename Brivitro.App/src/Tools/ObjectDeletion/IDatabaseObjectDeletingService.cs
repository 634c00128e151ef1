/*
 * Deletes several database tree nodes in one call, optionally over an owner form.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Brivitro.App.Tools.ObjectDeletion;

public interface IDatabaseObjectDeletingService
{
    bool DeleteObjects(List<App.MenuTree.DBTreeNode> dbTreeNodes, Form owner = null);
}
