/*
 * Changes existing domain records through the shared unit of work. It covers bulk type and
 * workflow-status changes, full updates from two row shapes, title renames, and bulk copies of one
 * field value. The UpdateDomain overloads convert their input to the data-layer Domain type,
 * update it with the current user name, save, and then make the user follow the domain. Only the
 * DomainObjectWithoutDescription overload also notifies followers. Type changes and bulk copies
 * start a domains-and-areas permission recalculation, while workflow-status and title changes do
 * not. UpdateDomain and BulkCopyDomainUpdate send errors to GeneralExceptionHandling with the
 * optional owner form; the other methods let exceptions propagate.
 */
using Brivitro.App.Classes.Synchronize.Domains;
using Brivitro.App.Community.Services;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Notifications;
using Brivitro.App.Permissions;
using Brivitro.App.Tools.Exceptions;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Tools;
using Brivitro.DataProcessing;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.CustomFields;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Domain;
using static Brivitro.Shared.Enums.SharedDatabaseClassEnum;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Brivitro.App.Domains
{
    public class DomainUpdatingService : IDomainUpdatingService
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IConcurrentUnitOfWorkFactory concurrentUnitOfWorkFactory;
        /// <summary>
        /// Compared exactly against fieldName in BulkCopyDomainUpdate to pick the typed
        /// workflow-status path.
        /// </summary>
        private const string WORKFLOW_STATUS_COLUMN_FIELDNAME = "workflow_status_id";

        public DomainUpdatingService(IUnitOfWork unitOfWork, IConcurrentUnitOfWorkFactory concurrentUnitOfWorkFactory)
        {
            this.unitOfWork = unitOfWork;
            this.concurrentUnitOfWorkFactory = concurrentUnitOfWorkFactory;
        }
        /// <summary>
        /// A null or empty id array returns before any update or recalculation. No Save is called
        /// here.
        /// </summary>
        public void UpdateDomainsType(int[] domainsIds, string newType)
        {
            if (domainsIds.IsNullOrEmpty())
            {
                return;
            }
            unitOfWork.Domain.UpdateDomainsType(domainsIds, newType);
            new RecalculationPermissionsService(concurrentUnitOfWorkFactory).RecalculateCacheForDomainsAndAreasAsync(System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// Unlike the type update, this starts no permission recalculation and calls no Save.
        /// </summary>
        public void UpdateDomainsWorkflowStatus(List<int> domainsIds, int newWorkflowStatusId)
        {
            if (domainsIds.IsNullOrEmpty())
            {
                return;
            }
            unitOfWork.Domain.UpdateDomainsWorkflowStatus(domainsIds, newWorkflowStatusId);
        }

        /// <summary>
        /// Returns false for null input or for any exception. Save runs before following and
        /// notifying, so a failure in those later steps still returns false even though the update
        /// was stored.
        /// </summary>
        public bool UpdateDomain(DomainObjectWithoutDescription domain, Form owner = null)
        {
            if (domain is null)
                return false;

            try
            {
                var domainDataAccess = ConvertToCommandType(domain);
                unitOfWork.Domain.UpdateDomain(domainDataAccess, LoginStrategy.GetUserName());
                unitOfWork.Save();
                // Makes the current user a follower of the domain; Unknown is passed as the
                // database class.
                new FollowingService(unitOfWork).StartFollowingObject(ObjectType.Domain, domain.Id, DatabaseClass.Unknown);
                new NotificationsSenderService(concurrentUnitOfWorkFactory).SendObjectEditedNotificationToFollowersAsync(domain.Id, ObjectType.Domain, DatabaseClass.Unknown);
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while updating domain:", owner);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same sequence as the other overload, but no edit notification is sent to followers.
        /// </summary>
        public bool UpdateDomain(DomainRow domain, Form owner = null)
        {
            if (domain is null)
                return false;

            try
            {
                var domainDataAccess = ConvertToCommandType(domain);
                unitOfWork.Domain.UpdateDomain(domainDataAccess, LoginStrategy.GetUserName());
                unitOfWork.Save();
                new FollowingService(unitOfWork).StartFollowingObject(ObjectType.Domain, domain.Id, DatabaseClass.Unknown);
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while updating domain:", owner);
                return false;
            }

            return true;
        }

        /// <summary>
        /// No null or range checks and no recalculation; the rename is saved immediately.
        /// </summary>
        public void UpdateDomainTitle(int domainId, string newTitle)
        {
            unitOfWork.Domain.UpdateDomainTitle(domainId, newTitle);
            unitOfWork.Save();
        }

        /// <summary>
        /// WorkflowStatusId.Value throws when the row has no status. Inside UpdateDomain, that
        /// exception is caught and the call returns false.
        /// </summary>
        private static Domain ConvertToCommandType(DomainRow row)
        {
            var domain = new Domain()
            {
                Id = row.Id,
                Type = row.Type,
                Title = row.Title,
                Description = row.Description,
                DescriptionPlain = row.DescriptionPlain,
                WorkflowStatusId = row.WorkflowStatusId.Value
            };

            // Copies the row's custom field values onto the command object after the fixed columns
            // are set.
            CommonDBSupport.SetCustomFields(domain, row);

            return domain;
        }

        /// <summary>
        /// Both description fields are set to null. WorkflowStatusId is assigned directly without
        /// an unwrapping step.
        /// </summary>
        private static Domain ConvertToCommandType(DomainObjectWithoutDescription row)
        {
            var domain = new Domain()
            {
                Id = row.Id,
                Type = row.Type,
                Title = row.Title,
                Description = null,
                DescriptionPlain = null,
                WorkflowStatusId = row.WorkflowStatusId
            };

            CommonDBSupport.SetCustomFields(domain, row);

            return domain;
        }

        /// <summary>
        /// Returns silently when ids is null or empty or when fieldName is blank. The typed
        /// workflow path is taken only when the field name matches the constant and the value is a
        /// boxed int. For example, "workflow_status_id" with the string "3" goes to the generic
        /// path.
        /// </summary>
        public void BulkCopyDomainUpdate(List<int> ids, object value, string fieldName, Form owner = null)
        {
            try
            {
                if (ids.IsListNullOrEmpty() || string.IsNullOrWhiteSpace(fieldName))
                {
                    return;
                }
                if (fieldName == WORKFLOW_STATUS_COLUMN_FIELDNAME && value is int workflowStatusId)
                {
                    unitOfWork.Domain.BulkCopyDomainWorkflowStatusIdUpdate(ids, workflowStatusId);
                }
                else
                {
                    // The value is passed as a string, with null staying null, and the field name
                    // goes through FirstCharToUpper before reaching the repository.
                    unitOfWork.Domain.BulkCopyDomainUpdate(ids, value?.ToString(), fieldName.FirstCharToUpper());
                }
                // Runs after either branch and inside the try, so a recalculation start failure is
                // also reported through the handler.
                new RecalculationPermissionsService(concurrentUnitOfWorkFactory).RecalculateCacheForDomainsAndAreasAsync(System.Threading.CancellationToken.None);
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while updating the domain", owner);
            }
        }
    }
}
