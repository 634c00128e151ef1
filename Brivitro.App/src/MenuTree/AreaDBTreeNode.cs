/*
 * Wraps an area menu object and its owning domain menu object as a node in the navigation tree.
 * Id, title, description, parent area and workflow status are read from and written through to the
 * wrapped area, while container id, class and title come from the domain. The area's depth is
 * found by walking up ParentNode until a domain node or null is reached, capped at three, and that
 * depth decides whether another child area may be nested. Ids of child areas are gathered
 * recursively, parents before children, across the node's subtree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brivitro.Model.Data.Areas;
using Brivitro.Model.Data.Domain;
using Brivitro.Model.Data.Common.Interfaces.DragDrop;
using Brivitro.Model.Data.OtherObjects;
using Brivitro.Shared.Enums;
using Brivitro.Model.Data.Progress;

namespace Brivitro.App.MenuTree
{
    public class AreaDBTreeNode : DBTreeNode, IDomainConvertible, INavigationDraggableWithHierarchicalStructure
    {
        /// <summary>
        /// Maximum depth of nested areas; AreaLevel never reports more than this, and
        /// CanHaveChildArea stops nesting at this depth.
        /// </summary>
        public const int AREA_MAX_LEVELS = 3;
        private readonly AreaForMenuObject areaMenuObject;
        private readonly DomainForMenuObject domainMenuObject;

        public DomainForMenuObject Domain => domainMenuObject;
        public override INavigationObjectWithProgress ProgressObject => areaMenuObject;

        public AreaDBTreeNode(AreaForMenuObject area, DomainForMenuObject domainMenuObject)
        {
            if (area == null)
            {
                throw new ArgumentNullException(nameof(AreaForMenuObject));
            }
            if (domainMenuObject == null)
            {
                throw new ArgumentNullException(nameof(DomainForMenuObject));
            }
            areaMenuObject = area;
            this.domainMenuObject = domainMenuObject;
        }

        /// <summary>
        /// Counts this node plus each ancestor above it until a DomainDBTreeNode or null is
        /// reached, so an area directly under a domain is level 1 and its child is level 2.
        /// Counting stops at AREA_MAX_LEVELS, so deeper nodes still report 3.
        /// </summary>
        public int AreaLevel
        {
            get
            {
                var level = 0;
                DBTreeNode node = this;
                while (level < AREA_MAX_LEVELS)
                {
                    if (node is null || node is DomainDBTreeNode) break;
                    level++;
                    node = node.ParentNode;
                }
                return level;
            }
        }

        /// <summary>
        /// Subtracts this node's level from each descendant area's level and takes the largest, so
        /// a grandchild area gives 2. With no child nodes at all, the result is 0 without walking
        /// anything.
        /// </summary>
        public int MaximumRelativeChildAreaLevel
        {
            get
            {
                // Returns 0 if Nodes is non-empty but holds no AreaDBTreeNode.
                return Nodes.Any() ? Nodes.Flatten(x => x.Nodes).OfType<AreaDBTreeNode>().Select(x => x.AreaLevel - AreaLevel).DefaultIfEmpty(0).Max() : 0;
            }
        }


        /// <summary>
        /// The node itself always counts, so AreaLevel is at least 1 and a child may be added only
        /// at level 1 or 2.
        /// </summary>
        public override bool CanHaveChildArea()
        {
            return AreaLevel < AREA_MAX_LEVELS;
        }


        public override int Id
        {
            get
            {
                return areaMenuObject.Id;
            }
            set
            {
                areaMenuObject.Id = value;
            }
        }

        public override int ContainerId { get => domainMenuObject.Id; set => domainMenuObject.Id = value; }

        public override string BaseName { get => areaMenuObject.Title; set => areaMenuObject.Title = value; }
        public int? ParentId { get => areaMenuObject.ParentAreaId; set => areaMenuObject.ParentAreaId = value; }

        public override string Title { get => areaMenuObject.Title; set => areaMenuObject.Title = value; }

        public override string DescriptionPlain { get => areaMenuObject.DescriptionPlain; set => areaMenuObject.DescriptionPlain = value; }

        /// <summary>
        /// The display name gets a trailing asterisk while IsEdited is set.
        /// </summary>
        public override string Name => BaseName + (IsEdited ? "*" : String.Empty);


        public override SharedObjectTypeEnum.ObjectType ObjectType
        {
            get => SharedObjectTypeEnum.ObjectType.Area;
            protected set => base.ObjectType = value;
        }

        public override SharedObjectTypeEnum.ObjectType ContainedObjectsObjectType
        {
            get
            {
                return SharedObjectTypeEnum.ObjectType.Area;
            }

            set
            {
                base.ObjectType = value;
            }
        }

        /// <summary>
        /// Area nodes always report no synchronization state, and assigned values are discarded.
        /// </summary>
        public override SynchronizeStateEnum.SynchronizeState SynchronizeState
        {
            get
            {
                return SynchronizeStateEnum.SynchronizeState.None;
            }
            set
            {

            }
        }

        public override SharedDatabaseClassEnum.DatabaseClass? Class
        {
            get
            {
                return areaMenuObject.DatabaseClass;
            }
        }

        public override SharedDatabaseClassEnum.DatabaseClass ContainerClass
        {
            get
            {
                return domainMenuObject.DatabaseClass;
            }
        }

        public override string ContainerTitle
        {
            get
            {
                return domainMenuObject.Title;
            }
        }

        /// <summary>
        /// The image key depends on the area's database class, and any class other than data or
        /// business area gives an empty name.
        /// </summary>
        public override string ImageName
        {
            get
            {
                switch (areaMenuObject.DatabaseClass)
                {
                    case SharedDatabaseClassEnum.DatabaseClass.DataArea:
                        return "data_area";
                    case SharedDatabaseClassEnum.DatabaseClass.BusinessArea:
                        return "business_area";
                    default:
                        return String.Empty;
                }
            }
        }

        public override int? WorkflowStatusId { get => areaMenuObject.WorkflowStatusId; set => areaMenuObject.WorkflowStatusId = value; }

        /// <summary>
        /// The clone wraps the same area and domain objects, so edits made through either node's
        /// properties show in both.
        /// </summary>
        public override DBTreeNode Clone()
        {
            return new AreaDBTreeNode(areaMenuObject, domainMenuObject)
            {
                ParentNode = ParentNode
            };
        }

        /// <summary>
        /// Snapshot of the node's identifiers; ContainerObjectType comes from the base class.
        /// </summary>
        public override NodeData GetNodeData()
        {
            return new NodeData()
            {
                Id = Id,
                Type = ObjectType,
                Class = Class,
                ContainerId = ContainerId,
                ContainerType = ContainerObjectType,
                ContainerClass = ContainerClass,
                ContainedObjectsObjectType = ContainedObjectsObjectType,
            };
        }

        /// <summary>
        /// Puts this area's id first, then each child's subtree depth-first; e.g. A with children B
        /// (which has child C) and D gives [A, B, C, D]. Only direct AreaDBTreeNode children are
        /// followed, so other node types and anything below them are skipped.
        /// </summary>
        public List<int> GetAllAreasIds()
        {
            return GetAllChildAreasIds(this);
        }

        private static List<int> GetAllChildAreasIds(AreaDBTreeNode areaNode)
        {
            var result = new List<int> { areaNode.Id };
            var childAreas = areaNode.Nodes.OfType<AreaDBTreeNode>();
            foreach (var childArea in childAreas)
            {
                result.AddRange(GetAllChildAreasIds(childArea));
            }

            return result;
        }
    }
}
