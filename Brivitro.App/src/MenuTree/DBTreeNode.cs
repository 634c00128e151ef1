/*
 * Models one entry of a navigation tree. Each node carries its identity, naming and schema-display
 * settings, a child collection and a parent link. It derives its display text and container
 * relationships by walking up ParentNode links. Subclasses override the virtual properties to read
 * and write through a backing menu object, so the base auto-properties hold values only for nodes
 * without one. Ancestor lookups only follow ParentNode and stop at null, so whoever builds the
 * tree must set parent links for them to find anything.
 */
using System;
using System.Diagnostics;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Helpers.Enums;
using Brivitro.App.MenuTree.Models;
using Brivitro.App.Tools.UI;
using Brivitro.Helpers;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.Interfaces.DragDrop;
using Brivitro.Model.Data.DataLineage;
using Brivitro.Model.Data.Dependencies;
using Brivitro.Model.Data.OtherObjects;
using Brivitro.Model.Data.Progress;
using Brivitro.Shared.Enums;

namespace Brivitro.App.MenuTree
{
	[DebuggerDisplay("{TreeDisplayName}")]
	public class DBTreeNode : IFlowDraggable, INavigationDraggable, IDependencyDraggable
	{
		/// <summary>
		/// Holds an explicit contained-object type; while it is null, ContainedObjectsObjectType
		/// falls back to ObjectType.
		/// </summary>
		private SharedObjectTypeEnum.ObjectType? containedObjectsObjectType;

		/// <summary>
		/// Joins the id and the type text, e.g. Id 5 gives "5_" followed by the type string, so
		/// nodes with equal ids but different types get different keys.
		/// </summary>
		public virtual string UniqueId => this.Id + "_" + this.ObjectType.TypeToString();

		public virtual int Id { get; set; }
		public virtual INavigationObjectWithProgress ProgressObject { get; }
		public virtual string BaseName { get; set; }
		public virtual SharedDatabaseClassEnum.DatabaseClass? Class { get; }
		public virtual string Title { get; set; }
		public virtual string Schema { get; set; }
		public virtual string ExternalId { get; set; }
		public virtual string DBMSVersion { get; }
		public virtual SharedObjectTypeEnum.ObjectType ContainedObjectsObjectType
		{
			get => containedObjectsObjectType ?? ObjectType;
			set => containedObjectsObjectType = value;
		}
		public virtual SharedObjectTypeEnum.ObjectType ObjectType { get; protected set; }
		public virtual SharedObjectSubtypeEnum.ObjectSubtype Subtype { get; set; }
		public virtual UserTypeEnum.UserType? Source { get; set; }
		public virtual SynchronizeStateEnum.SynchronizeState SynchronizeState { get; set; }
		public virtual string CustomSubtype { get; set; }
		public virtual object CustomInfo { get; set; }
		public virtual string DescriptionPlain { get; set; }
		public virtual int ContainerId { get; set; }
		public virtual string ContainerTitle { get; }
		public virtual SharedDatabaseTypeEnum.DatabaseType? ContainerDatabaseType { get; set; }
		public virtual SharedDatabaseClassEnum.DatabaseClass ContainerClass { get; }
		public SharedObjectTypeEnum.ObjectType ContainerObjectType => SharedDatabaseClassEnum
			.GetDatabaseClassObjectType(ContainerClass)
			?? SharedObjectTypeEnum.ObjectType.Unknown;
		public virtual bool? IsMultipleSchemasDatabase { get; protected set; }
		public virtual bool? DatabaseShowSchema { get; protected set; }
		public virtual bool? DatabaseShowSchemaOverride { get; set; }
		public bool ShowSchema
			=> DatabaseRow.GetShowSchema(DatabaseShowSchema, DatabaseShowSchemaOverride, false);
		public virtual string Name
		{
			get
			{
				// Separator lines and folders show their Title; every other node shows the name
				// built from Schema and BaseName, with the schema included according to
				// ShowSchema.
				var name
					= ObjectType != SharedObjectTypeEnum.ObjectType.SeparatorLine
						&& ObjectType != SharedObjectTypeEnum.ObjectType.Folder
					? NamesGenerator.GetNameWithSchema(Schema, BaseName, ShowSchema)
					: Title;

				// For nodes other than separators and folders, a non-empty title is appended in
				// brackets, and an edited node gets a trailing star; e.g. BaseName "Orders", Title
				// "Sales" and edited gives the generated name followed by " (Sales)*".
				if (ObjectType != SharedObjectTypeEnum.ObjectType.SeparatorLine
					&& ObjectType != SharedObjectTypeEnum.ObjectType.Folder
					&& !string.IsNullOrEmpty(Title))
				{
					name += " (" + Title + ")";
				}

				if (IsEdited)
					name += "*";

				return name;
			}
		}
		public string NameWithSchema
		{
			get
			{
				return Schema + "." + BaseName;
			}
		}
		public string DisplayNameWithSchema
		{
			get
			{
				return (!string.IsNullOrEmpty(Schema)
					? NameWithSchema
					: BaseName);
			}
		}
		public string TreeDisplayName => Name;
		public string TreeDisplayNameUiEscaped => TreeDisplayName.EscapeTextForUI();
		public virtual string ImageName { get; }
		public int AllNodesCounter
		{
			get
			{
				// Column folders count only their direct children; every other node defers to
				// Nodes.CountAllNodes().
				return ContainedObjectsObjectType == SharedObjectTypeEnum.ObjectType.ColumnFolder
					? Nodes.Count
					: Nodes.CountAllNodes();
			}
		}
		public bool IsEdited { get; set; }
		public virtual int? WorkflowStatusId { get; set; }

		public DBTree Owner { get; set; }
		public DBTree Nodes { get; }
		public DBTreeNode ParentNode { get; set; }
		public DBTreeNode TopParentNode
		{
			get
			{
				var topParentNode = this;
				// Climbs until a node without a parent is reached, so a root node returns itself.
				while (topParentNode.ParentNode != null)
				{
					topParentNode = topParentNode.ParentNode;
				}

				return topParentNode;
			}
		}
		public bool IsWelcomeDocumentation => ContainerId == 0;
		public bool IsNormalObject
		{
			get
			{
				return SharedObjectTypeEnum.IsRegularObject(ObjectType);
			}
		}
		public bool Deleted
		{
			get
			{
				return this.SynchronizeState == SynchronizeStateEnum.SynchronizeState.Deleted;
			}
		}
		public bool IsFolder
		{
			get
			{
				return ObjectTypeHelper.GetSupport(this.ObjectType).IsFolder;
			}
		}
		public bool IsContainer
		{
			get
			{
				return ObjectTypeHelper.GetSupport(this.ObjectType).IsContainer;
			}
		}
		public bool ShouldDisplayOwner
		{
			get
			{
				return !this.IsContainer && !(this is SeparatorDBTreeNode) && !this.IsFolder;
			}
		}

		public bool IsLinkableContainer
		{
			get
			{
				return SharedObjectTypeEnum.IsLinkableContainer(this.ObjectType);
			}
		}
		public bool IsInLinkableContainer
		{
			get
			{
				bool result = false;
				DBTreeNode navItem = this;
				// Unlike ParentLinkableContainerNode, this check starts at the node itself, so a
				// linkable container counts as being in one.
				while (navItem != null && !result)
				{
					if (SharedObjectTypeEnum.IsLinkableContainer(navItem?.ObjectType))
					{
						result = true;
					}
					else
					{
						navItem = navItem?.ParentNode;
					}
				}
				return result;
			}
		}

		public DBTreeNode ParentLinkableContainerNode
		{
			get
			{
				// Starts at the parent, so the node itself never counts; the loop ends with null
				// when no ancestor is a linkable container.
				DBTreeNode navItem = this.ParentNode;

				while (navItem != null)
				{
					if (SharedObjectTypeEnum.IsLinkableContainer(navItem?.ObjectType))
					{
						return navItem;
					}

					navItem = navItem?.ParentNode;
				}

				return navItem;
			}
		}

		public DBTreeNode ParentContainerNode
		{
			get
			{
				DBTreeNode navItem = this.ParentNode;

				// Stops at the nearest ancestor that is a linkable container, any other container,
				// or a domain, whichever comes first going up; returns null if none matches.
				while (navItem != null)
				{
					if (SharedObjectTypeEnum.IsLinkableContainer(navItem.ObjectType))
					{
						return navItem;
					}

					if (navItem.IsContainer && !SharedObjectTypeEnum.IsLinkableContainer(navItem.ObjectType))
					{
						return navItem;
					}

					if (navItem.ObjectType == SharedObjectTypeEnum.ObjectType.Domain)
					{
						return navItem;
					}

					navItem = navItem?.ParentNode;
				}

				return navItem;
			}
		}

		public int? ProgressValue
		{
			get { return ProgressObject?.ProgressValue; }
			set
			{
				// A deleted node's progress is cleared to null whatever value is assigned.
				if (this.SynchronizeState == SynchronizeStateEnum.SynchronizeState.Deleted)
				{
					ProgressObject.ProgressValue = null;
				}
				else
				{
					ProgressObject.ProgressValue = value;
				}
			}
		}

		public DBTreeNode()
		{
			this.Nodes = new DBTree();
		}

		/// <summary>
		/// Returns this node when its type matches, otherwise the nearest ancestor of that type, or
		/// null.
		/// </summary>
		public DBTreeNode GetClosestParentNodeOfType(SharedObjectTypeEnum.ObjectType objectType)
		{
			return this.ObjectType == objectType
				? this
				: GetParentNodeOfType(this, objectType);
		}

		/// <summary>
		/// Checks each parent in turn by recursion, which ends at the root where null is returned.
		/// </summary>
		private static DBTreeNode GetParentNodeOfType(DBTreeNode node, SharedObjectTypeEnum.ObjectType objectType)
		{
			if (node?.ParentNode != null)
			{
				if (node.ParentNode.ObjectType == objectType)
				{
					return node.ParentNode;
				}

				return GetParentNodeOfType(node.ParentNode, objectType);
			}
			return null;
		}

		public bool IsRepresentingSameObject(DBTreeNode other)
		{
			// Folders only match folders, and non-folders only match non-folders.
			if (other == null || other.IsFolder != IsFolder)
				return false;

			// Folders match on contained type, own type, nearest linkable container, container id
			// and class. CustomInfo is compared with Equals, and two nulls count as equal.
			if (IsFolder)
				return ContainedObjectsObjectType == other.ContainedObjectsObjectType
					&& ObjectType == other.ObjectType
					&& ParentLinkableContainerNode == other.ParentLinkableContainerNode
					&& ContainerId == other.ContainerId
					&& Class == other.Class
					&& ((CustomInfo == null && other.CustomInfo == null)
						|| (CustomInfo?.Equals(other.CustomInfo) ?? false));

			// Other objects are the same when container id, type and id all agree.
			return ContainerId == other.ContainerId
					&& ObjectType == other.ObjectType
					&& Id == other.Id;
		}

		public virtual bool CanHaveChildArea()
		{
			return false;
		}

		/// <summary>
		/// The base copy keeps only the parent link; it gets a new empty child tree and none of the
		/// other values.
		/// </summary>
		public virtual DBTreeNode Clone()
			=> new DBTreeNode { ParentNode = ParentNode };

		/// <summary>
		/// Carries only id, type and class; the overrides add container details.
		/// </summary>
		public virtual NodeData GetNodeData()
		{
			return new NodeData()
			{
				Id = Id,
				Type = ObjectType,
				Class = Class
			};
		}
	}
}
