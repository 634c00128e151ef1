/*
 * Builds the documentation model for one domain. It loads the domain record, copies its title and
 * type, then builds an AreaDoc for each top-level area and an AreaDomainLinkDoc for each object
 * linked to the domain. The area list can be narrowed by the optional selected area IDs. Class
 * parses the type, with a suffix appended, into a database class value, and the menu label is
 * built from that value.
 */
using Brivitro.App.Tools;
using Brivitro.DataProcessing.Classes;
using Brivitro.Model.Data.Areas;
using Brivitro.Model.Data.Common.CustomFields;
using Brivitro.Model.Data.Domain;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Brivitro.App.Classes.Documentation
{
    public class DomainDoc : ObjectDoc
    {
        public BindingList<AreaDoc> Areas { get; set; }

        public BindingList<AreaDomainLinkDoc> DomainLinks { get; set; }

        public string Title { get; set; }

        public string Type { get; set; }

        /// <summary>
        /// Class parses this suffixed string, so Type is expected to hold the name without
        /// "_DOMAIN".
        /// </summary>
        string FullType => Type + "_DOMAIN";

        public SharedDatabaseClassEnum.DatabaseClass? Class
        {
            get
            {
                return SharedDatabaseClassEnum.StringToType(FullType, true);
            }
        }

        public string ClassStringForMenu
        {
            get { return SharedDatabaseClassEnum.TypeToStringForMenu(Class); }
        }


        public string AreasHeader { get; set; } = "Areas";

        public DomainDoc(int domainId, App.Documentation.DocGeneratingOptions docGeneratingOptions, int domainOrder, int objectOrder = 1,
            IEnumerable<int> selectedAreasIDs = null)
            : base(docGeneratingOptions, StaticData.UnitOfWork.Domain.GetDomainById(domainId), SharedObjectTypeEnum.ObjectType.Domain, objectOrder)
        {
            Id = domainId;

            DomainObject domain = StaticData.UnitOfWork.Domain.GetDomainById(domainId);
            // Replaces the Id set from the parameter with the loaded record's Id; .Value throws if
            // PrepareValue.ToInt returns null.
            Id = PrepareValue.ToInt(domain.Id).Value;
            Title = PrepareValue.ToString(domain.Title);
            Type = domain.Type;

            // This one header object, built from domainOrder, is passed to every top-level AreaDoc
            // created below.
            DocHeaders docHeaders = new DocHeaders(domainOrder, string.Empty);
            List<AreaObject> areas = StaticData.UnitOfWork.Area.GetAreaObjectsByDomainId(domainId);
            // A null selection keeps all areas, but an empty selection removes every area.
            if (selectedAreasIDs != null)
            {
                areas = areas.Where(x => selectedAreasIDs.Contains(x.AreaId)).ToList();
            }
            // get assigned to domain first level areas instances (without parent areas) for documentation generating
            Areas = new BindingList<AreaDoc>(areas.Where(x => x.ParentAreaId == null)
                .Select(x => new AreaDoc(x, docGeneratingOptions, docHeaders, selectedAreasIDs)).ToList());

            // get all not divided links to generate documentation
            var links = new App.Areas.Services.LinkedObjectsService(StaticData.UnitOfWork).GetDomainLinkedObjects(domainId, domain.Class.GetValueOrDefault(SharedDatabaseClassEnum.DatabaseClass.Domain), false, null);
            // The selected area IDs do not filter these links, so the domain's links are
            // documented whatever areas were chosen.
            DomainLinks = new BindingList<AreaDomainLinkDoc>(links.Select(x => new AreaDomainLinkDoc(docGeneratingOptions, x)).ToList());
        }

        /// <summary>
        /// Passes the custom-fields flag through so that custom fields are rendered as HTML
        /// together with the description.
        /// </summary>
        protected override void RetrieveDescription(CustomFieldsData row, bool retrieveCustomFields = true)
        {
            RetrieveCustomFieldsAsHtmlWithDescription(row, retrieveCustomFields);
        }
    }
}
