/*
 * Represents a grouping folder in the tree that has no stored record of its own. Its identity
 * comes from the contained type or a glossary term type. Its container, database type and schema
 * settings are read from the parent node, so the parent must be set before those properties or
 * GetNodeData are used. A folder-specific progress object is built from its name and type.
 */
using Brivitro.Model.Data.OtherObjects;
using Brivitro.Model.Data.Progress;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using System;

namespace Brivitro.App.MenuTree
{
	public class FolderDBTreeNode : DBTreeNode
	{
		private readonly NavigationObjectWithProgressForFolderNode progressObject;

		public override INavigationObjectWithProgress ProgressObject => progressObject;

		public FolderDBTreeNode(SharedObjectTypeEnum.ObjectType containedObjectsType, SharedObjectTypeEnum.ObjectType objectType)
		{
			// The contained type is set first because the display name is derived from it; the
			// progress object is created last, once name and type are known.
			this.ContainedObjectsObjectType = containedObjectsType;
			BaseName = SharedObjectTypeEnum.TypeToStringForMenu(containedObjectsType);
			this.ObjectType = objectType;
			progressObject = new NavigationObjectWithProgressForFolderNode(BaseName, objectType);
		}

		public FolderDBTreeNode(GlossaryTermTypes termType)
		{
			// Glossary term-type folders keep the term type id in CustomInfo, which Id returns
			// when it holds an int instead of the type-based number.
			ContainedObjectsObjectType = SharedObjectTypeEnum.ObjectType.Term;
			BaseName = termType.ListName;
			ObjectType = SharedObjectTypeEnum.ObjectType.GlossaryTermType;
			CustomInfo = termType.TermTypeId;
			this.progressObject = new NavigationObjectWithProgressForFolderNode(BaseName, ObjectType);
		}

		public override string ImageName
		{
			get
			{
				return "folder";
			}
		}

		public override int Id
		{
			// Without an int in CustomInfo, the id is the contained type's enum value plus 10000,
			// e.g. value 3 gives 10003.
			get => (CustomInfo as int?) ?? ((int)ContainedObjectsObjectType + 10000);
		}

		public override int ContainerId
		{
			// Container values pass through to the parent, so setting them here changes the parent
			// node.
			get
			{
				return ParentNode.Id;
			}
			set
			{
				ParentNode.Id = value;
			}
		}

		public override string ContainerTitle
		{
			get
			{
				return ParentNode.Title;
			}
		}

		public override SharedDatabaseTypeEnum.DatabaseType? ContainerDatabaseType
		{
			get
			{
				return ParentNode.ContainerDatabaseType;
			}
			set
			{
				ParentNode.ContainerDatabaseType = value;
			}
		}

		public override SharedDatabaseClassEnum.DatabaseClass ContainerClass
		{
			get
			{
				return ParentNode.ContainerClass;
			}
		}
		public override bool? IsMultipleSchemasDatabase
		{
			get
			{
				return ParentNode.IsMultipleSchemasDatabase;
			}
			protected set
			{
				base.IsMultipleSchemasDatabase = value;
			}
		}

		public override bool? DatabaseShowSchema
		{
			get
			{
				return ParentNode.DatabaseShowSchema;
			}
			protected set
			{
				base.DatabaseShowSchema = value;
			}
		}

		public override bool? DatabaseShowSchemaOverride
		{
			get
			{
				return ParentNode.DatabaseShowSchemaOverride;
			}
			set
			{
				ParentNode.DatabaseShowSchemaOverride = value;
			}
		}
		public override string DBMSVersion
		{
			get
			{
				return ParentNode.DBMSVersion;
			}
		}

		public override NodeData GetNodeData()
		{
			// Folders send no Id of their own; they are identified by container, contained type
			// and CustomInfo.
			var nodeData = new NodeData
			{
				Type = ObjectType,
				ContainerId = ContainerId,
				ContainerType = SharedDatabaseClassEnum.GetDatabaseClassObjectType(ContainerClass).Value,
				ContainerClass = ContainerClass,
				LinkableContainerId = ParentLinkableContainerNode?.Id,
				LinkableContainerType = ParentLinkableContainerNode?.ObjectType,
				LinkableContainerClass = ParentLinkableContainerNode?.Class,
				ContainedObjectsObjectType = ContainedObjectsObjectType,
				CustomInfo = CustomInfo
			};

			return nodeData;
		}
	}
}
