/*
 * Loads the objects linked to an area or a domain, either directly or including nested areas. Each
 * result is wrapped in an extended record that carries the owning container's id, object type and
 * class. Errors are reported to the user instead of being thrown.
 */
using Brivitro.App.Classes.Synchronize.Areas;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Tools.Exceptions;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Brivitro.App.Areas.Services {
    public class LinkedObjectsService : ILinkedObjectsService {
        private readonly IUnitOfWork unitOfWork;

        public LinkedObjectsService(IUnitOfWork unitOfWork) {
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// includeNestedAreas selects the repository query that also walks nested areas. Every
        /// returned object is wrapped with the same area id, the Area object type and the given
        /// class. On any exception the error is handled relative to the optional owner form and
        /// null is returned. Callers must therefore tell null (failure) apart from an empty list
        /// (no links).
        /// </summary>
        public List<AreaDomainLinkedObjectExtended> GetAreaLinkedObjects(int areaId, SharedDatabaseClassEnum.DatabaseClass areaClass, bool includeNestedAreas, Form owner = null) {
            try {
                if (includeNestedAreas) {
                    return unitOfWork.AreaLinks.GetAreaLinkedObjectsWithNestedAreas(areaId).Select(o => {
                        return new AreaDomainLinkedObjectExtended(areaId, SharedObjectTypeEnum.ObjectType.Area, areaClass, o);
                    }).ToList();
                }
                return unitOfWork.AreaLinks.GetAreaLinkedObjects(areaId).Select(o => {
                    return new AreaDomainLinkedObjectExtended(areaId, SharedObjectTypeEnum.ObjectType.Area, areaClass, o);
                }).ToList();
            } catch (Exception ex) {
                GeneralExceptionHandling.Handle(ex, "Error while getting area linked objects:", owner);
                return null;
            }
        }
                /// <summary>
                /// Mirrors GetAreaLinkedObjects for domains. The domain-link queries are used and
                /// each record is tagged with the Domain object type. A failure likewise returns
                /// null after being handled.
                /// </summary>
                public List<AreaDomainLinkedObjectExtended> GetDomainLinkedObjects(int domainId, SharedDatabaseClassEnum.DatabaseClass domainClass, bool includeNestedAreas, Form owner = null) {
            try {
                if (includeNestedAreas) {
                    return unitOfWork.DomainLinks.GetDomainLinkedObjectsWithNestedAreas(domainId).Select(o => {
                        return new AreaDomainLinkedObjectExtended(domainId, SharedObjectTypeEnum.ObjectType.Domain, domainClass, o);
                    }).ToList();
                }
                return unitOfWork.DomainLinks.GetDomainLinkedObjects(domainId).Select(o => {
                    return new AreaDomainLinkedObjectExtended(domainId, SharedObjectTypeEnum.ObjectType.Domain, domainClass, o);
                }).ToList();
            } catch (Exception ex) {
                GeneralExceptionHandling.Handle(ex, "Error while getting domain linked objects:", owner);
                return null;
            }
        }
    }
}
