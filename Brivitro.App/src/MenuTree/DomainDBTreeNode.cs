/*
 * Presents a domain as a tree node backed by a domain menu object. The node reads and writes that
 * object's id, title, description, workflow status and class. Type, contained type and synchronize
 * state are fixed, so a domain node is never reported as deleted. Its icon follows the domain
 * class.
 */
using Brivitro.Model.Data.Common.Interfaces.DragDrop;
using Brivitro.Model.Data.Domain;
using Brivitro.Model.Data.OtherObjects;
using Brivitro.Model.Data.Progress;
using Brivitro.Shared.Enums;

namespace Brivitro.App.MenuTree
{
	public class DomainDBTreeNode : DBTreeNode, IDomainConvertible, IDraggableDomain
	{
		private readonly DomainForMenuObject domainMenuObject;

		public DomainForMenuObject Domain
		{
			get
			{
				return this.domainMenuObject;
			}
		}

		public override INavigationObjectWithProgress ProgressObject
		{
			get
			{
				return domainMenuObject;
			}
		}

		public DomainDBTreeNode(DomainForMenuObject domain)
		{
			domainMenuObject = domain;
		}

		public override bool CanHaveChildArea()
		{
			return true;
		}

		/// <summary>
		/// Id and ContainerId share the domain's Id, so a domain is its own container.
		/// </summary>
		public override int Id
		{
			get
			{
				return domainMenuObject.Id;
			}
			set
			{
				domainMenuObject.Id = value;
			}
		}

		public override int ContainerId
		{
			get
			{
				return domainMenuObject.Id;
			}
			set
			{
				domainMenuObject.Id = value;
			}
		}

		/// <summary>
		/// BaseName and Title are the same stored title.
		/// </summary>
		public override string BaseName
		{
			get
			{
				return domainMenuObject.Title;
			}
			set
			{
				domainMenuObject.Title = value;
			}
		}

		public override string Title
		{
			get
			{
				return domainMenuObject.Title;
			}
			set
			{
				domainMenuObject.Title = value;
			}
		}

		public override string ContainerTitle
		{
			get
			{
				return domainMenuObject.Title;
			}
		}

		public override string DescriptionPlain
		{
			get { return domainMenuObject.DescriptionPlain; }
			set { domainMenuObject.DescriptionPlain = value; }
		}

		public override int? WorkflowStatusId
		{
			get { return domainMenuObject.WorkflowStatusId; }
			set { domainMenuObject.WorkflowStatusId = value; }
		}
		public override string Name
		{
			get
			{
				// Displays the title alone, plus a star when edited, with no schema or bracketed
				// title suffix.
				return $"{BaseName}{(IsEdited ? "*" : string.Empty)}";
			}
		}
		public override SharedObjectTypeEnum.ObjectType ObjectType
		{
			get
			{
				return SharedObjectTypeEnum.ObjectType.Domain;
			}
			protected set
			{
				base.ObjectType = value;
			}
		}
		/// <summary>
		/// Always reports DomainFolder; assigned values go to the base property and are not read
		/// back here.
		/// </summary>
		public override SharedObjectTypeEnum.ObjectType ContainedObjectsObjectType
		{
			get
			{
				return SharedObjectTypeEnum.ObjectType.DomainFolder;
			}
			set
			{
				base.ContainedObjectsObjectType = value;
			}
		}

		public override SharedDatabaseClassEnum.DatabaseClass? Class
		{
			get
			{
				return domainMenuObject.DatabaseClass;
			}
		}

		public override SharedDatabaseClassEnum.DatabaseClass ContainerClass
		{
			get
			{
				return domainMenuObject.DatabaseClass;
			}
		}

		/// <summary>
		/// Fixed at None and ignores assignments, so Deleted stays false and ProgressValue never
		/// takes the clearing branch.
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

		public override string ImageName
		{
			get
			{
				// A class other than data domain or business domain yields an empty image name.
				return domainMenuObject.DatabaseClass switch
				{
					SharedDatabaseClassEnum.DatabaseClass.DataDomain => "data_domain",
					SharedDatabaseClassEnum.DatabaseClass.BusinessDomain => "business_domain",
					_ => string.Empty,
				};
			}
		}

		/// <summary>
		/// The copy shares the same domain menu object.
		/// </summary>
		public override DBTreeNode Clone()
			=> new DomainDBTreeNode(domainMenuObject) { ParentNode = ParentNode };

		/// <summary>
		/// Unlike the base, this includes the contained-object type.
		/// </summary>
		public override NodeData GetNodeData()
		{
			return new NodeData()
			{
				Id = Id,
				Type = ObjectType,
				Class = Class,
				ContainedObjectsObjectType = ContainedObjectsObjectType,
			};
		}
	}
}
