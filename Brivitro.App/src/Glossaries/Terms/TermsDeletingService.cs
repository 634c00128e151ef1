/*
 * Deletes terms through the unit of work and then starts a recalculation of the permissions cache
 * for databases. Errors are shown through the general exception handler, owned by the given form,
 * and reported as false.
 */
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Permissions;
using Brivitro.App.Tools.Exceptions;
using Brivitro.Data.Base.Commands.Parameters.Types;
using System;
using System.Threading;
using System.Windows.Forms;

namespace Brivitro.App.Glossaries.Terms
{
    public class TermsDeletingService : ITermsDeletingService
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IConcurrentUnitOfWorkFactory concurrentUnitOfWorkFactory;

        public TermsDeletingService(
            IUnitOfWork unitOfWork,
            IConcurrentUnitOfWorkFactory concurrentUnitOfWorkFactory)
        {
            this.unitOfWork = unitOfWork;
            this.concurrentUnitOfWorkFactory = concurrentUnitOfWorkFactory;
        }

        public bool Delete(Term[] terms, Form owner = null)
        {
            try
            {
                unitOfWork.Term.Delete(terms);
                // The recalculation task is not awaited. Delete can therefore return true before
                // the recalculation finishes, and it uses a separate concurrent unit of work
                // factory.
                new RecalculationPermissionsService(concurrentUnitOfWorkFactory).RecalculateCacheForDatabasesAsync(CancellationToken.None);
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while deleting terms:", owner);
                return false;
            }
            return true;
        }
    }
}
