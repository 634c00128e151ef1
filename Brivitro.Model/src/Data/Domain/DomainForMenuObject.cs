using System;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.Domain
{
    public class DomainForMenuObject : Progress.NavigationObjectWithProgress, IBaseMenuObject, IReloadableObject, IDocumentationMenuObject
    {

        public int Id { get; set; }
        public string Type { get; set; }
        public string Title { get; set; }
        public string DescriptionPlain { get; set; }
        public int? WorkflowStatusId { get; set; }

        /// <summary>
        /// The domain's class, read from its stored Type with the "_DOMAIN" ending (BUSINESS gives BusinessDomain); Database
        /// when that names no known class.
        /// </summary>
        public SharedDatabaseClassEnum.DatabaseClass DatabaseClass => SharedDatabaseClassEnum.StringToType(Type + "_DOMAIN").Value;
        public SharedObjectTypeEnum.ObjectType ObjectTypeEnum => SharedObjectTypeEnum.ObjectType.Domain;
        public string DisplayName => Title;

        /// <summary>
        /// A link to the domain's node, shown under its title.
        /// </summary>
        public OtherObjects.NodeForHyperLinkEdit ObjectNode => new OtherObjects.NodeForHyperLinkEdit(OtherObjects.NodeData.Factory.GetDomainNodeData(Id, DatabaseClass), Title);
        public string ParentName => null;

        public bool MatchesSearch(string searchString)
        {
            return !string.IsNullOrWhiteSpace(searchString)
                && DisplayName?.IndexOf(searchString, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        public void Reload(IBaseMenuObject reloadedObject)
        {
            if (reloadedObject is not DomainForMenuObject domain)
            {
                return;
            }

            Id = domain.Id;
            Type = domain.Type;
            Title = domain.Title;
            DescriptionPlain = domain.DescriptionPlain;
            WorkflowStatusId = domain.WorkflowStatusId;
        }
    }
}
