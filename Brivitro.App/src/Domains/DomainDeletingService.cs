/*
 * Deletes domains by id through the unit of work, then starts a recalculation of the permission
 * cache for domains and areas with their ancestors. Any exception goes to the general handler with
 * the owner form, and the method returns false.
 */
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Permissions;
using Brivitro.App.Tools.Exceptions;
using Brivitro.Helpers.Extensions;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace Brivitro.App.Domains
{
    public class DomainDeletingService : IDomainDeletingService
    {
        private readonly IUnitOfWork unitOfWork;

        public DomainDeletingService(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public bool DeleteDomains(IEnumerable<int> domainsIds, Form owner)
        {
            try
            {
                // A null or empty id list counts as success and skips both the delete and the
                // recalculation.
                if (domainsIds.IsNullOrEmpty())
                    return true;

                unitOfWork.Domain.Delete(domainsIds);

                // The recalculation service is built here from the shared concurrent factory in
                // StaticData, not from the injected unit of work.
                RecalculationPermissionsService permissionsService = new RecalculationPermissionsService(StaticData.ConcurrentUnitOfWorkFactory);
                permissionsService.RecalculateCacheForDomainsAndAreasWithAncestorsAsync(CancellationToken.None);
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex,
                                                "Error while deleting domains:",
                                                owner,
                                                null);
                return false;
            }

            return true;
        }
    }
}
