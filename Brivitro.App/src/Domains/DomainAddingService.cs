/*
 * Turns a generic container request into a new domain row. Add accepts only DomainData, copies its
 * title, type and workflow status into a Domains entity, inserts and saves it through the unit of
 * work, and returns the entity's DomainId.
 */
using System;
using Brivitro.App.Containers.Interfaces;
using Brivitro.App.Data.MetadataServer;
using Brivitro.Data.Base.Interfaces.Manipulation.Containers;

namespace Brivitro.App.Domains
{
    public class DomainAddingService : IDomainAddingService, IContainerAddingService
    {
        private readonly IUnitOfWork unitOfWork;

        public DomainAddingService(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public int? Add(IContainerData containerData)
        {
            // Any other kind of container data yields null rather than an exception.
            if (!(containerData is DomainData data))
            {
                return null;
            }

            var domain = new Repository.EntityFrameworkModel.Models.Domains
            {
                Title = data.Title,
                Type = data.Type,
                WorkflowStatusId = (int)data.WorkflowStatusId
            };

            unitOfWork.Domain.Insert(domain);
            unitOfWork.Save();

            return domain.DomainId;
        }
    }
}
