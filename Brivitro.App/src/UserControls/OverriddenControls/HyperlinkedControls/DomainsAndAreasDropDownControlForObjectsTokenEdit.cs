/*
 * Turns a list of NodeForHyperLinkEdit into a two-level list for an ObjectsTreeUserControl: each
 * domain, then its areas, both sorted by display text. Items the owner edit already holds are
 * pre-checked. When the user checks or unchecks elements, the checked ones are written back to the
 * edit as a new list of NodeData, so the edit's value and the tree's checks stay in step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Brivitro.App.UserControls.ObjectsTree;
using Brivitro.Model.Data.OtherObjects;
using Brivitro.Shared.Enums;
using DevExpress.XtraEditors.Popup;

namespace Brivitro.App.UserControls.OverriddenControls.HyperlinkedControls
{
    /// <summary>
    /// Drop-down of an objects token edit that shows domains with their areas as a checkable tree;
    /// the checked elements become the edit's value (a list of NodeData).
    /// </summary>
    public class DomainsAndAreasDropDownControlForObjectsTokenEdit : CustomTokenEditDropDownControlBase
    {
        protected readonly ObjectsTreeUserControl objectsTreeUserControl;

        public DomainsAndAreasDropDownControlForObjectsTokenEdit()
        {
            objectsTreeUserControl = new ObjectsTreeUserControl
            {
                Dock = DockStyle.Fill
            };
            objectsTreeUserControl.CheckedElementsChanged += ObjectsTreeUserControl_CheckedElementsChanged;
            Controls.Add(objectsTreeUserControl);
        }

        public override void SetDataSource(object dataSource)
        {
            // The checked state is read from the edit's value, so nothing is shown before the
            // control is attached to an edit.
            if (!(dataSource is BindingList<NodeForHyperLinkEdit> nodes) || OwnerEdit == null)
                return;

            // An edit value that is not a List<NodeData>, including null, counts as nothing
            // selected.
            var selectedObjects = OwnerEdit.EditValue as List<NodeData> ?? new List<NodeData>();
            var domains = nodes.Where(x => x.NodeData.Type == SharedObjectTypeEnum.ObjectType.Domain)
                               .OrderBy(x => x.DisplayText).ToList();
            var areas = nodes.Where(x => x.NodeData.Type == SharedObjectTypeEnum.ObjectType.Area)
                             .OrderBy(x => x.DisplayText).ToList();

            var list = new List<ObjectsTreeElement>();
            foreach (var domain in domains)
            {
                // Contains uses NodeData's equality, so a node is pre-checked only if it equals
                // one held in the edit's value.
                list.Add(new ObjectsTreeElement(domain, selectedObjects.Contains(domain.NodeData)));
                // Areas are matched to a domain by ContainerId, so an area whose container is none
                // of the listed domains never appears.
                list.AddRange(areas.Where(x => x.NodeData.ContainerId == domain.NodeData.Id)
                                   .Select(area => new ObjectsTreeElement(area, selectedObjects.Contains(area.NodeData))));
            }

            objectsTreeUserControl.DataSource = list;
        }

        public override int GetItemCount()
        {
            // Counts every listed domain and area, checked or not.
            return objectsTreeUserControl.DataSource.Count;
        }

        private void ObjectsTreeUserControl_CheckedElementsChanged(object sender, EventArgs e)
        {
            if (OwnerEdit == null)
                return;

            // Elements whose link object is not a NodeForHyperLinkEdit are dropped from the new
            // value.
            OwnerEdit.EditValue = objectsTreeUserControl.CheckedElements
                .Select(x => (x.LinkObject as NodeForHyperLinkEdit)?.NodeData)
                .Where(x => x != null)
                .ToList();
        }
    }
}
