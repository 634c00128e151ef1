/*
 * Fills a token edit's drop-down with a two-level tree of domains and their areas, both sorted by
 * display text. It pre-checks the nodes already present in the owner edit's value.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Brivitro.App.Tools;
using Brivitro.App.UserControls.ObjectsTree;
using Brivitro.Model.Data.OtherObjects;
using Brivitro.Shared.Enums;

namespace Brivitro.App.UserControls.OverriddenControls.HyperlinkedControls
{
    public class TermsDropDownControlForObjectsTokenEdit : DomainsAndAreasDropDownControlForObjectsTokenEdit
    {
        public TermsDropDownControlForObjectsTokenEdit() : base()
        {
            // Hides the root check box.
            this.objectsTreeUserControl.RootCheckBoxVisible = false;
        }

        public override void SetDataSource(object dataSource)
        {
            // Does nothing if there is no owning edit or the source is not a binding list of
            // hyperlink nodes.
            if (!(dataSource is BindingList<NodeForHyperLinkEdit> domains) || OwnerEdit == null)
                return;

            var list = new List<ObjectsTreeElement>();
            var allDomains = domains.Where(x => x.NodeData.Type == SharedObjectTypeEnum.ObjectType.Domain)
                                    .OrderBy(x => x.DisplayText).ToList();
            var allAreas = domains.Where(x => x.NodeData.Type == SharedObjectTypeEnum.ObjectType.Area)
                                  .OrderBy(x => x.DisplayText).ToList();
            // The edit value must be a List of NodeData; any other value is treated as an empty
            // selection.
            var selectedObjects = OwnerEdit.EditValue as List<NodeData> ?? new List<NodeData>();
            foreach (var domain in allDomains)
            {
                // Areas are matched to a domain by ContainerId; an area whose container is not in
                // the list is never added.
                var localAreas = allAreas.Where(x => x.NodeData.ContainerId == domain.NodeData.Id).ToList();
                // Contains relies on NodeData equality to find the selected entries.
                var isSelected = selectedObjects.Contains(domain.NodeData);
                var element = new ObjectsTreeElement(domain, isSelected);
                list.Add(element);
                // Each domain's areas follow it in the flat list. The tree nests them by their
                // parent keys, which can point to another area.
                var areasAndElements = localAreas.Select(area => new ObjectsTreeElement(area, selectedObjects.Contains(area.NodeData)));
                list.AddRange(areasAndElements);
            }
            this.objectsTreeUserControl.DataSource = list;
        }
    }
}
