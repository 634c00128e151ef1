/*
 * Shows and edits which business and data domains and areas are linked to one object, through two
 * token edits that a subclass supplies. SetParameters wires events, loads domain and area nodes
 * from the navigation data layer, fills both token edits' data sources and selected values, and
 * records the selection in two snapshot sets. GetUpdatedDomainsAndAreasLinks diffs the current
 * token values against those snapshots into add and remove entries, which
 * RefreshNavigationAfterChangingDomainsLinks hands to the navigation controller.
 * SetDomainsAreasNotUpdated makes the current values the new baseline. The business token edit is
 * disabled unless DomainsHelper.HasLicense is true.
 */
using Brivitro.App.Forms.Domains.Tools;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.UserControls.ConnectorsControls;
using Brivitro.App.UserControls.OverriddenControls.HyperlinkedControls;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.OtherObjects;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Brivitro.App.UserControls.ObjectInfo
{
    public class ObjectWithLinkedDomainsAndAreasInfoUserControl : ObjectInfoUserControl
    {
        /// <summary>
        /// Baseline of (type, id) pairs for the business token edit as last loaded or accepted;
        /// GetUpdatedDomainsAndAreasLinks diffs against it, and the set collapses duplicate pairs.
        /// </summary>
        private readonly HashSet<(SharedObjectTypeEnum.ObjectType Type, int Id)> businessDomainsSnapshot = new HashSet<(SharedObjectTypeEnum.ObjectType Type, int Id)>();
        /// <summary>
        /// Same baseline as above, for the data token edit.
        /// </summary>
        private readonly HashSet<(SharedObjectTypeEnum.ObjectType Type, int Id)> dataDomainsSnapshot = new HashSet<(SharedObjectTypeEnum.ObjectType Type, int Id)>();
        protected Data.EventArgsDef.IdEventArgs idEventArgs;
        /// <summary>
        /// Assigned in SetParameters and null before that; the hyperlink handler tolerates null,
        /// while RefreshNavigationAfterChangingDomainsLinks calls it directly.
        /// </summary>
        private INavigationController navigationController;
        private INavigationDataLayerController navigationDataLayerController;

        /// <summary>
        /// A subclass must override this to return its business token edit; the base getter throws
        /// MustBeOverriddenException, so every method here that touches it fails on the base class.
        /// </summary>
        public virtual ObjectsTokenEdit BusinessAreasAndDomainsTokenEdit
        {
            get => throw new MustBeOverriddenException(MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Overridden like BusinessAreasAndDomainsTokenEdit, for the data token edit.
        /// </summary>
        public virtual ObjectsTokenEdit DataAreasAndDomainsTokenEdit
        {
            get => throw new MustBeOverriddenException(MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Shared by both token edits: only values that are NodeData open a navigation node, and
        /// any exception is passed to GeneralExceptionHandling with the owning form.
        /// </summary>
        private void AreasAndDomainsTokenEdit_HyperlinkClicked(object editValue)
        {
            try
            {
                if (editValue is NodeData nodeData)
                {
                    navigationController?.OpenNodeByNodeData(nodeData);
                }
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, FindForm());
            }
        }

        /// <summary>
        /// Must run before any diff or refresh call, since it sets both controllers and the
        /// snapshots that those methods read.
        /// </summary>
        public void SetParameters(int objectId, SharedObjectTypeEnum.ObjectType objectType, INavigationController navigationController, INavigationDataLayerController navigationDataLayerController)
        {
            AssignCustomDropDownControls();
            SetEvents();
            ClearLinkedAreasAndDomainsData();
            this.navigationController = navigationController;
            this.navigationDataLayerController = navigationDataLayerController;
            // PrepareNodesDataSource reads the navigationDataLayerController field rather than the
            // parameter, so the assignment above has to come first.
            PrepareNodesDataSource(out var businessDomainsNodes, out var businessAreasNodes, out var dataDomainsNodes, out var dataAreasNodes);
            SetTokenEditsDataSources(businessDomainsNodes, businessAreasNodes, dataDomainsNodes, dataAreasNodes);
            // Area and domain ids arrive as plain ints; each list is matched against both the
            // business and the data dictionaries by key.
            var linkedAreasIds = navigationDataLayerController.GetAreasLinkedToObject(objectId, objectType);
            var linkedDomainsIds = navigationDataLayerController.GetDomainsLinkedToObject(objectId, objectType);
            // The data token edit is filled whether or not the business licence is present.
            SetDataDomainsTokenEditValue(dataDomainsNodes, dataAreasNodes, linkedAreasIds, linkedDomainsIds);
            if (DomainsHelper.HasLicense)
            {
                BusinessAreasAndDomainsTokenEdit.Enabled = true;
                // Clearing NullText removes the licence message that an earlier unlicensed call
                // may have left.
                BusinessAreasAndDomainsTokenEdit.Properties.NullText = null;
                SetBusinessDomainsTokenEditValue(businessDomainsNodes, businessAreasNodes, linkedAreasIds, linkedDomainsIds);
            }
            else
            {
                BusinessAreasAndDomainsTokenEdit.Enabled = false;
                BusinessAreasAndDomainsTokenEdit.Properties.NullText = "You do not have a license for business domains.";
                // The business token value stays null from ClearLinkedAreasAndDomainsData, so
                // emptying the snapshot keeps baseline and value consistent.
                businessDomainsSnapshot.Clear();
            }
        }

        /// <summary>
        /// Splits menu objects by their Type string; entries that are neither "BUSINESS" nor "DATA"
        /// are dropped. ToDictionary keys on NodeData.Id.Value, so a duplicate id within one group,
        /// or a null Id, throws.
        /// </summary>
        private void PrepareNodesDataSource(
            out Dictionary<int, NodeForHyperLinkEdit> businessDomainsNodes,
            out Dictionary<int, NodeForHyperLinkEdit> businessAreasNodes,
            out Dictionary<int, NodeForHyperLinkEdit> dataDomainsNodes,
            out Dictionary<int, NodeForHyperLinkEdit> dataAreasNodes)
        {
            var domainsNodes = navigationDataLayerController.GetDomainMenuObjects().Values;
            businessDomainsNodes = domainsNodes.Where(x => x.Type == "BUSINESS").Select(x => x.ObjectNode).ToDictionary(x => x.NodeData.Id.Value);
            dataDomainsNodes = domainsNodes.Where(x => x.Type == "DATA").Select(x => x.ObjectNode).ToDictionary(x => x.NodeData.Id.Value);
            var areasNodes = navigationDataLayerController.GetAreaMenuObjects().Values;
            businessAreasNodes = areasNodes.Where(x => x.Type == "BUSINESS").Select(x => x.ObjectNode).ToDictionary(x => x.NodeData.Id.Value);
            dataAreasNodes = areasNodes.Where(x => x.Type == "DATA").Select(x => x.ObjectNode).ToDictionary(x => x.NodeData.Id.Value);
        }

        /// <summary>
        /// Selects the data domains and areas whose ids are in the linked lists. For example, with
        /// linked domain ids [3, 7] and data domain keys {3, 5}, only node 3 is chosen; 7 can only
        /// match a business domain. Union then merges domains and areas without repeats.
        /// </summary>
        private void SetDataDomainsTokenEditValue(
            Dictionary<int, NodeForHyperLinkEdit> dataDomainsNodes,
            Dictionary<int, NodeForHyperLinkEdit> dataAreasNodes,
            List<int> linkedAreasIds,
            List<int> linkedDomainsIds)
        {
            List<NodeData> domainsNodes = dataDomainsNodes.Where(x => linkedDomainsIds.Contains(x.Key)).Select(x => x.Value.NodeData).ToList();
            List<NodeData> areasNodes = dataAreasNodes.Where(x => linkedAreasIds.Contains(x.Key)).Select(x => x.Value.NodeData).ToList();
            var tokenObjects = domainsNodes.Union(areasNodes).ToList();
            // The snapshot is rebuilt from exactly the list assigned as EditValue, so an immediate
            // diff yields no changes.
            dataDomainsSnapshot.Clear();
            tokenObjects.ForEach(x => dataDomainsSnapshot.Add((x.Type, x.Id.Value)));
            DataAreasAndDomainsTokenEdit.EditValue = tokenObjects;
        }

        /// <summary>
        /// Mirrors SetDataDomainsTokenEditValue for the business dictionaries, snapshot and token
        /// edit.
        /// </summary>
        private void SetBusinessDomainsTokenEditValue(
            Dictionary<int, NodeForHyperLinkEdit> businessDomainsNodes,
            Dictionary<int, NodeForHyperLinkEdit> businessAreasNodes,
            List<int> linkedAreasIds,
            List<int> linkedDomainsIds)
        {
            List<NodeData> domainsNodes = businessDomainsNodes.Where(x => linkedDomainsIds.Contains(x.Key)).Select(x => x.Value.NodeData).ToList();
            List<NodeData> areasNodes = businessAreasNodes.Where(x => linkedAreasIds.Contains(x.Key)).Select(x => x.Value.NodeData).ToList();
            var tokenObjects = domainsNodes.Union(areasNodes).ToList();
            businessDomainsSnapshot.Clear();
            tokenObjects.ForEach(x => businessDomainsSnapshot.Add((x.Type, x.Id.Value)));
            BusinessAreasAndDomainsTokenEdit.EditValue = tokenObjects;
        }

        /// <summary>
        /// Each drop-down lists domains first and then areas, wrapped in a new BindingList on every
        /// call.
        /// </summary>
        private void SetTokenEditsDataSources(
            Dictionary<int, NodeForHyperLinkEdit> businessDomainsNodes,
            Dictionary<int, NodeForHyperLinkEdit> businessAreasNodes,
            Dictionary<int, NodeForHyperLinkEdit> dataDomainsNodes,
            Dictionary<int, NodeForHyperLinkEdit> dataAreasNodes)
        {
            BusinessAreasAndDomainsTokenEdit.Properties.DataSource =
                new System.ComponentModel.BindingList<NodeForHyperLinkEdit>(businessDomainsNodes.Values.Concat(businessAreasNodes.Values).ToList());
            DataAreasAndDomainsTokenEdit.Properties.DataSource =
                new System.ComponentModel.BindingList<NodeForHyperLinkEdit>(dataDomainsNodes.Values.Concat(dataAreasNodes.Values).ToList());
        }

        /// <summary>
        /// Both drop-downs are static instances from RepositoryItemObjectsTokenEdit, one for the
        /// business kind and one for the data kind.
        /// </summary>
        private void AssignCustomDropDownControls()
        {
            BusinessAreasAndDomainsTokenEdit.Properties.CustomDropDownControl = RepositoryItemObjectsTokenEdit.BusinessDomainsAndAreasDropDownControlForObjectsTokenEdit;
            DataAreasAndDomainsTokenEdit.Properties.CustomDropDownControl = RepositoryItemObjectsTokenEdit.DataDomainsAndAreasDropDownControlForObjectsTokenEdit;
        }

        /// <summary>
        /// Each handler is removed before it is added, so calling SetParameters repeatedly never
        /// attaches a handler twice.
        /// </summary>
        private void SetEvents()
        {
            BusinessAreasAndDomainsTokenEdit.HyperlinkClicked -= AreasAndDomainsTokenEdit_HyperlinkClicked;
            BusinessAreasAndDomainsTokenEdit.HyperlinkClicked += AreasAndDomainsTokenEdit_HyperlinkClicked;
            BusinessAreasAndDomainsTokenEdit.Properties.TokenAdded -= SetObjectEditedOnEvent;
            BusinessAreasAndDomainsTokenEdit.Properties.TokenAdded += SetObjectEditedOnEvent;
            BusinessAreasAndDomainsTokenEdit.Properties.TokenRemoved -= SetObjectEditedOnEvent;
            BusinessAreasAndDomainsTokenEdit.Properties.TokenRemoved += SetObjectEditedOnEvent;
            DataAreasAndDomainsTokenEdit.HyperlinkClicked -= AreasAndDomainsTokenEdit_HyperlinkClicked;
            DataAreasAndDomainsTokenEdit.HyperlinkClicked += AreasAndDomainsTokenEdit_HyperlinkClicked;
            DataAreasAndDomainsTokenEdit.Properties.TokenAdded -= SetObjectEditedOnEvent;
            DataAreasAndDomainsTokenEdit.Properties.TokenAdded += SetObjectEditedOnEvent;
            DataAreasAndDomainsTokenEdit.Properties.TokenRemoved -= SetObjectEditedOnEvent;
            DataAreasAndDomainsTokenEdit.Properties.TokenRemoved += SetObjectEditedOnEvent;
        }

        /// <summary>
        /// Any token added or removed in either edit sets the IsObjectEdited flag.
        /// </summary>
        private void SetObjectEditedOnEvent(object sender, EventArgs e)
        {
            IsObjectEdited = true;
        }

        /// <summary>
        /// Empties both baselines and both token values, so leftovers from a previous object cannot
        /// show up in the next diff.
        /// </summary>
        public void ClearLinkedAreasAndDomainsData()
        {
            businessDomainsSnapshot.Clear();
            dataDomainsSnapshot.Clear();
            BusinessAreasAndDomainsTokenEdit.EditValue = null;
            DataAreasAndDomainsTokenEdit.EditValue = null;
        }

        /// <summary>
        /// Call after the links have been stored, so the next GetUpdatedDomainsAndAreasLinks
        /// reports nothing until the user edits again. A null business value, as when unlicensed,
        /// leaves that snapshot empty.
        /// </summary>
        public void SetDomainsAreasNotUpdated()
        {
            var businessTokenObjects = BusinessAreasAndDomainsTokenEdit.EditValue as List<NodeData>;
            businessDomainsSnapshot.Clear();
            businessTokenObjects?.ForEach(x => businessDomainsSnapshot.Add((x.Type, x.Id.Value)));
            var dataTokenObjects = DataAreasAndDomainsTokenEdit.EditValue as List<NodeData>;
            dataDomainsSnapshot.Clear();
            dataTokenObjects.ForEach(x => dataDomainsSnapshot.Add((x.Type, x.Id.Value)));
        }

        /// <summary>
        /// Additions are current tokens whose (type, id) is missing from the snapshot; removals are
        /// snapshot pairs missing from the current tokens. For example, with snapshot {(T,3),(T,5)}
        /// and current tokens (T,3),(T,8), 8 is added and 5 is removed.
        /// </summary>
        public IDomainsAreasLinkSelectable[] GetUpdatedDomainsAndAreasLinks()
        {
            IEnumerable<DomainsAreasLinkSelectable> businessDomainToAdd = Array.Empty<DomainsAreasLinkSelectable>();
            IEnumerable<DomainsAreasLinkSelectable> businessDomainToRemove = Array.Empty<DomainsAreasLinkSelectable>();

            // Without the licence both business sequences stay empty, so only data changes are
            // reported.
            if (DomainsHelper.HasLicense)
            {
                List<NodeData> businessTokenObjects = BusinessAreasAndDomainsTokenEdit.EditValue as List<NodeData>;
                var businessTokenObjectsToAdd = businessTokenObjects.ExceptBy(businessDomainsSnapshot, x => (x.Type, x.Id.Value));
                var businessTokenObjectsToRemove = businessDomainsSnapshot.Except(businessTokenObjects.Select(x => (x.Type, x.Id.Value)));
                // New links carry no LinkId or title and are marked selected and for adding.
                businessDomainToAdd = businessTokenObjectsToAdd.Select(x => new DomainsAreasLinkSelectable()
                {
                    Id = x.Id.Value,
                    ObjectType = x.Type,
                    Title = string.Empty,
                    LinkId = null,
                    IsForAdding = true,
                    IsForRemoving = false,
                    IsSelected = true
                }).ToArray();

                // Removals come from snapshot tuples, where Item1 is the type and Item2 is the id.
                businessDomainToRemove = businessTokenObjectsToRemove.Select(x => new DomainsAreasLinkSelectable()
                {
                    Id = x.Item2,
                    ObjectType = x.Item1,
                    Title = string.Empty,
                    LinkId = null,
                    IsForAdding = false,
                    IsForRemoving = true,
                    IsSelected = false
                }).ToArray();
            }

            var dataTokenObjects = DataAreasAndDomainsTokenEdit.EditValue as List<NodeData>;
            var dataTokenObjectsToAdd = dataTokenObjects.ExceptBy(dataDomainsSnapshot, x => (x.Type, x.Id.Value));
            var dataTokenObjectsToRemove = dataDomainsSnapshot.Except(dataTokenObjects.Select(x => (x.Type, x.Id.Value)));

            var dataDomainToAdd = dataTokenObjectsToAdd.Select(x => new DomainsAreasLinkSelectable()
            {
                Id = x.Id.Value,
                ObjectType = x.Type,
                Title = string.Empty,
                LinkId = null,
                IsForAdding = true,
                IsForRemoving = false,
                IsSelected = true
            }).ToArray();

            var dataDomainToRemove = dataTokenObjectsToRemove.Select(x => new DomainsAreasLinkSelectable()
            {
                Id = x.Item2,
                ObjectType = x.Item1,
                Title = string.Empty,
                LinkId = null,
                IsForAdding = false,
                IsForRemoving = true,
                IsSelected = false
            }).ToArray();

            // The order is business adds, data adds, business removes, then data removes.
            var allLinks = businessDomainToAdd.Concat(dataDomainToAdd).Concat(businessDomainToRemove).Concat(dataDomainToRemove).ToArray();
            return allLinks;
        }

        /// <summary>
        /// Wraps each entry flagged for removal or for adding in a LinkedObject with this object's
        /// id and type string; entries with neither flag are ignored.
        /// </summary>
        public void RefreshNavigationAfterChangingDomainsLinks(int objectId, SharedObjectTypeEnum.ObjectType objectType, IDomainsAreasLinkSelectable[] domainsAreasLinkSelectables)
        {
            var objectTypeString = objectType.TypeToString();
            var linkedObjectsToRemove = domainsAreasLinkSelectables.Where(x => x.IsForRemoving)
                .Select(x => new LinkedObject(objectId, objectTypeString, x)).ToArray();
            var linkedObjectsToAdd = domainsAreasLinkSelectables.Where(x => x.IsForAdding)
                .Select(x => new LinkedObject(objectId, objectTypeString, x)).ToArray();

            navigationController.RefreshNavigationAfterChangingDomainsLinks(linkedObjectsToRemove, linkedObjectsToAdd);
        }
    }
}
