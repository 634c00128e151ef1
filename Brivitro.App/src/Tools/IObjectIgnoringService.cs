/*
 * Contract adding a tree node to ignored objects and removing a list of ignored entries, each
 * optionally with a WinForms owner; only removal returns a boolean.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Collections.Generic;
using System.Windows.Forms;
using Brivitro.App.MenuTree;

namespace Brivitro.App.Tools;

public interface IObjectIgnoringService
{
    void AddToIgnored(DBTreeNode dbTreeNode, Form owner = null);
    bool RemoveFromIgnored(List<Brivitro.Repository.EntityFrameworkModel.Models.IgnoredObjects> ignoredObjects, Form owner = null);
}
