/*
 * Wraps a term as a draggable documentation tree node. Identity, title, source, schema and
 * workflow status read and write the wrapped term object. Image, object type and synchronize state
 * are fixed values. Besides building NodeData, it can collect the Ids of a term and of every term
 * nested beneath it in the tree.
 */
using Brivitro.Model.Data.Common.Interfaces.DragDrop;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.OtherObjects;
using Brivitro.Model.Data.Progress;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.MenuTree
{
    public class TermDBTreeNode : DocumentationDBTreeNode, IDraggableTerm
    {
        private readonly TermForMenuObject termObject;
        public override INavigationObjectWithProgress ProgressObject => termObject;

        public TermDBTreeNode(TermForMenuObject termObject, DocumentationForMenuObject documentationMenuObject)
        {
            this.termObject = termObject;
            this.documentationMenuObject = documentationMenuObject;
        }

        public override SharedDatabaseClassEnum.DatabaseClass? Class { get { return null; } }

        public override string CustomSubtype { get => termObject.TypeTitle; set => termObject.TypeTitle = value; }
        /// <summary>
        /// CustomInfo maps to the term's type Id. The setter unboxes to int?, so null clears it and
        /// any value that is not a boxed int throws InvalidCastException.
        /// </summary>
        public override object CustomInfo { get => termObject.TypeId; set => termObject.TypeId = (int?)value; }

        public int? TypeId => termObject.TypeId;

        public int? TypeIconId { get => termObject.TypeIconId; set => termObject.TypeIconId = value; }
        public override int Id { get => ((ObjectForMenuObject)termObject).Id; set => ((ObjectForMenuObject)termObject).Id = value; }

        /// <summary>
        /// BaseName and Title share the same underlying Title field, so setting either one changes
        /// both.
        /// </summary>
        public override string BaseName { get => ((ObjectForMenuObject)termObject).Title; set => ((ObjectForMenuObject)termObject).Title = value; }
        public override string Name => $"{Title}{(IsEdited ? "*" : string.Empty)}";
        public override string Title { get => ((ObjectForMenuObject)termObject).Title; set => ((ObjectForMenuObject)termObject).Title = value; }
        public int? ParentId => termObject.ParentId;

        public override UserTypeEnum.UserType? Source { get => UserTypeEnum.ObjectToType(((ObjectForMenuObject)termObject).Source); set => ((ObjectForMenuObject)termObject).Source = UserTypeEnum.TypeToString(value); }
        public override string Schema { get => ((ObjectForMenuObject)termObject).Schema; set => ((ObjectForMenuObject)termObject).Schema = value; }
        /// <summary>
        /// The type is always Term; a value passed to the setter goes to the base class and is
        /// never read back here.
        /// </summary>
        public override SharedObjectTypeEnum.ObjectType ObjectType { get => SharedObjectTypeEnum.ObjectType.Term; protected set { base.ObjectType = value; } }
        public override string ImageName => "term";
        /// <summary>
        /// Terms carry no synchronize state, so this always reads Undefined and assignments are
        /// discarded.
        /// </summary>
        public override SynchronizeStateEnum.SynchronizeState SynchronizeState { get => SynchronizeStateEnum.SynchronizeState.Undefined; set { } }
        public override int? WorkflowStatusId { get => ((ObjectForMenuObject)termObject).WorkflowStatusId; set => ((ObjectForMenuObject)termObject).WorkflowStatusId = value; }

        public override DBTreeNode Clone()
        {
            // The clone wraps the same term and documentation instances, so edits made through
            // either node are visible in both.
            return new TermDBTreeNode(termObject, documentationMenuObject) { ParentNode = this.ParentNode };
        }
        public override NodeData GetNodeData()
        {
            NodeData nodeData = new NodeData()
            {
                Id = Id,
                Type = ObjectType,
                Class = Class,
                ContainerId = ContainerId,
                ContainerType = SharedDatabaseClassEnum.GetDatabaseClassObjectType(ContainerClass).Value,
                ContainerClass = ContainerClass,
                LinkableContainerId = ParentLinkableContainerNode?.Id,
                LinkableContainerType = ParentLinkableContainerNode?.ObjectType,
                LinkableContainerClass = ParentLinkableContainerNode?.Class,
                ContainedObjectsObjectType = ContainedObjectsObjectType,
                CustomInfo = termObject?.TypeTitle,
            };
            return nodeData;
        }

        public List<int> GetAllChildTermsIds()
        {
            return GetAllChildTermsIds(this);
        }

        /// <summary>
        /// Depth-first, pre-order: the node's own Id comes first, then each term child's subtree in
        /// turn. For A(1) with children B(2), which has child C(3), and D(4), the result is [1, 2,
        /// 3, 4].
        /// </summary>
        private static List<int> GetAllChildTermsIds(TermDBTreeNode areaNode)
        {
            var result = new List<int> { areaNode.Id };
            // Only TermDBTreeNode children are followed, so other node kinds and everything
            // beneath them are left out; duplicate Ids are not removed.
            foreach (var node in areaNode.Nodes.OfType<TermDBTreeNode>())
            {
                result.AddRange(GetAllChildTermsIds(node));
            }
            return result;
        }
    }
}
