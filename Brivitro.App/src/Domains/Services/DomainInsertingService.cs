/*
 * Inserts a new domain record. It maps a DomainObject to the Entity Framework Domains entity with
 * AutoMapper, clears its key, inserts and saves through the unit of work, and returns the entity's
 * DomainId.
 */
using AutoMapper;
using Brivitro.App.Data.MetadataServer;
using Brivitro.Model.Data.Domain;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.App.Domains.Services
{
    public class DomainInsertingService : IDomainInsertingService
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IMapper mapper;

        public DomainInsertingService(IUnitOfWork unitOfWork, IMapper mapper)
        {
            this.unitOfWork = unitOfWork;
            this.mapper = mapper;
        }

        public int InsertDomainObject(DomainObject domainObject)
        {
            var domain = mapper.Map<global::Brivitro.Repository.EntityFrameworkModel.Models.Domains>(domainObject);
            // Any id carried over by the mapping is reset to 0 before Insert, so the caller's
            // value is never used as the key.
            domain.DomainId = 0;
            unitOfWork.Domain.Insert(domain);
            unitOfWork.Save();

            // The id is read from the entity after Save, so it is whatever value saving left on
            // it.
            return domain.DomainId;
        }
    }
}
