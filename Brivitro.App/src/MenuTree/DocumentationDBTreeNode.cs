/*
 * Wraps a documentation menu object as a tree node. Nearly every property reads and writes
 * straight through that object, so changes made through the node land on it and changes to it show
 * through the node. Id and ContainerId both map to its DatabaseId. The class, database type and
 * schema settings are converted from its stored values. GetNodeData adds the nearest linkable
 * container and the database type to the id, type and class.
 */
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.OtherObjects;
using Brivitro.Model.Data.Progress;
using Brivitro.Shared.Enums;

namespace Brivitro.App.MenuTree
{
	public class DocumentationDBTreeNode : DBTreeNode
	{
		/// <summary>
		/// Backing object for most properties, set by the one-argument constructor and shared with
		/// clones.
		/// </summary>
		protected DocumentationForMenuObject documentationMenuObject;

		public override INavigationObjectWithProgress ProgressObject
		{
			get
			{
				return this.documentationMenuObject;
			}
		}

		public DocumentationDBTreeNode(DocumentationForMenuObject rowDB)
		{
			this.documentationMenuObject = rowDB;
		}

		/// <summary>
		/// Id and ContainerId are the same stored DatabaseId, so setting either one changes both.
		/// </summary>
		public override int Id
		{
			get { return this.documentationMenuObject.DatabaseId; }
			set { this.documentationMenuObject.DatabaseId = value; }
		}

		public override int ContainerId
		{
			get { return this.documentationMenuObject.DatabaseId; }
			set { this.documentationMenuObject.DatabaseId = value; }
		}

		public override string BaseName
		{
			get { return this.documentationMenuObject.Name; }
			set { this.documentationMenuObject.Name = value; }
		}

		public override string Name
		{
			get
			{
				// Shows only the title, plus a trailing star when edited; schema and base name are
				// not used.
				return $"{Title}{(IsEdited ? "*" : string.Empty)}";
			}
		}

		public override string Title
		{
			get
			{
				return this.documentationMenuObject.Title;
			}
			set
			{
				this.documentationMenuObject.Title = value;
			}
		}

		public override string ContainerTitle
		{
			get
			{
				return documentationMenuObject.Title;
			}
		}

		public override SharedObjectTypeEnum.ObjectType ObjectType
		{
			get
			{
				// Always read from the menu object; a value stored through the protected setter
				// goes to the base property and is not returned here.
				return this.documentationMenuObject.ObjectTypeEnum;
			}
			protected set
			{
				base.ObjectType = value;
			}
		}
		public override SharedObjectSubtypeEnum.ObjectSubtype Subtype
		{
			get
			{
				return this.documentationMenuObject.ObjectSubtype;
			}
			set
			{
				base.Subtype = value;
			}
		}

		public override string ImageName
		{
			get
			{
				return SharedObjectSubtypeEnum.TypeToString(ObjectType, Subtype);
			}
		}


		public override SharedDatabaseTypeEnum.DatabaseType? ContainerDatabaseType
		{
			get
			{
				// The database type is kept as text on the menu object and converted in both
				// directions.
				return SharedDatabaseTypeEnum.StringToType(documentationMenuObject.Type);
			}
			set
			{
				documentationMenuObject.Type = SharedDatabaseTypeEnum.TypeToString(value);
			}
		}
		/// <summary>
		/// Class is the same value as ContainerClass.
		/// </summary>
		public override SharedDatabaseClassEnum.DatabaseClass? Class
		{
			get
			{
				return this.ContainerClass;
			}
		}

		public override SharedDatabaseClassEnum.DatabaseClass ContainerClass
		{
			get
			{
				return SharedDatabaseClassEnum.StringToType(documentationMenuObject.Class, true).Value;
			}
		}
		public override bool? IsMultipleSchemasDatabase
		{
			get
			{
				return documentationMenuObject.MultipleSchemas;
			}
			protected set
			{
				documentationMenuObject.MultipleSchemas = value;
			}
		}
		public override bool? DatabaseShowSchema
		{
			get
			{
				return documentationMenuObject.ShowSchema;
			}
			protected set
			{
				documentationMenuObject.ShowSchema = value;
			}
		}
		public override bool? DatabaseShowSchemaOverride
		{
			get
			{
				return documentationMenuObject.ShowSchemaOverride;
			}
			set
			{
				documentationMenuObject.ShowSchemaOverride = value;
			}
		}
		public override string DBMSVersion
		{
			get
			{
				return documentationMenuObject.DbmsVersion;
			}
		}
		public bool UsesDeletedCustomConnector
		{
			// True only when the object is marked as using a custom connector but has neither a
			// file path nor a connector id.
			get => documentationMenuObject.IsCustomConnector && documentationMenuObject.CustomConnectorFilePath == null &&
					(documentationMenuObject.CustomConnectorId == null);
		}

		/// <summary>
		/// The copy wraps the same menu object, so both nodes see the same data.
		/// </summary>
		public override DBTreeNode Clone()
			=> new DocumentationDBTreeNode(documentationMenuObject) { ParentNode = ParentNode };

		/// <summary>
		/// CustomInfo carries ContainerDatabaseType here; the linkable container fields stay null
		/// when no ancestor is a linkable container.
		/// </summary>
		public override NodeData GetNodeData()
		{
			return new NodeData()
			{
				Id = Id,
				Type = ObjectType,
				Class = Class,
				LinkableContainerId = ParentLinkableContainerNode?.Id,
				LinkableContainerType = ParentLinkableContainerNode?.ObjectType,
				LinkableContainerClass = ParentLinkableContainerNode?.Class,
				CustomInfo = ContainerDatabaseType
			};
		}

		public DocumentationDBTreeNode() { }
	}
}
