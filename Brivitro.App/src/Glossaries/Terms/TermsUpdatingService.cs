/*
 * Changes existing glossary terms through the unit of work. It can move a term to another
 * glossary, re-parent it, do a full edit with domain and area links, do bulk field updates, and
 * rename, retype or refresh a term from imported descriptions. Methods that return bool give false
 * after passing an error to a handler, and the void ones only report errors. Moves and
 * re-parenting also start an asynchronous recalculation of the permissions cache. A full edit also
 * makes the user follow the term and notifies its followers.
 */
using Brivitro.App.Community.Services;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Notifications;
using Brivitro.App.Permissions;
using Brivitro.App.Tools.Exceptions;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Tools;
using Brivitro.Helpers.Extensions;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Model.Data.Glossary;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace Brivitro.App.Glossaries.Terms
{
    public class TermsUpdatingService : ITermsUpdatingService
    {
        private readonly IUnitOfWork unitOfWork;
        /// <summary>
        /// BulkUpdateTerms compares the incoming field name with this value to pick the workflow
        /// status path.
        /// </summary>
        private const string WORKFLOW_STATUS_COLUMN_FIELDNAME = "workflow_status_id";

        public TermsUpdatingService(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// The recalculation is started without awaiting, so true can be returned before it
        /// completes.
        /// </summary>
        public bool MoveEntryToGlossary(int termId, int newGlossaryId, IExceptionHandler exceptionHandler)
        {
            try
            {
                unitOfWork.Term.MoveEntryToGlossary(termId, newGlossaryId);
                new RecalculationPermissionsService(StaticData.ConcurrentUnitOfWorkFactory).RecalculateCacheForDatabasesAsync(CancellationToken.None);
            }
            catch (Exception ex)
            {
                exceptionHandler.Handle(ex, "Error while moving entry to glossary:", null);
                return false;
            }
            return true;
        }

        public bool ChangeTermParent(int termId, int? parentTermId, IExceptionHandler exceptionHandler)
        {
            try
            {
                unitOfWork.Term.ChangeTermParent(termId, parentTermId);
                new RecalculationPermissionsService(StaticData.ConcurrentUnitOfWorkFactory).RecalculateCacheForDatabasesAsync(CancellationToken.None);
            }
            catch (Exception ex)
            {
                exceptionHandler.Handle(ex, "Error while updating the glossary entry parent entry:", null);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The steps run in order: mark the custom fields active, update the term, update its
        /// domain links and area links, and then a single Save.
        /// </summary>
        public bool UpdateTerm(TermObject termObject, Tools.CustomFields.CustomFieldsSupport customFieldsSupport, Form owner = null)
        {
            try
            {
                customFieldsSupport.SetCustomFieldsAsActive(SharedObjectTypeEnum.ObjectType.TermUDF, termObject);
                unitOfWork.Term.UpdateTerm(termObject);
                unitOfWork.DomainLinks.UpdateLinksToObject(termObject.Id, termObject.ObjectType, termObject.UpdatedLinkedDomainsAndAreas);
                unitOfWork.AreaLinks.UpdateLinksToObject(termObject.Id, termObject.ObjectType, termObject.UpdatedLinkedDomainsAndAreas);
                unitOfWork.Save();

                // Following and notification happen only after Save succeeds, so followers are
                // told about changes that are already stored. The notification task is not
                // awaited.
                new FollowingService(unitOfWork).StartFollowingObject(SharedObjectTypeEnum.ObjectType.TermUDF, termObject.TermId);

                var notificationsSenderService = new NotificationsSenderService(StaticData.ConcurrentUnitOfWorkFactory);
                notificationsSenderService.SendObjectEditedNotificationToFollowersAsync(termObject.TermId, SharedObjectTypeEnum.ObjectType.TermUDF);
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while updating the term:", owner);
                return false;
            }
            return true;
        }

        /// <summary>
        /// A null or empty id list, or a blank field name, returns without doing anything. Errors
        /// are shown but not reported back to the caller.
        /// </summary>
        public void BulkUpdateTerms(List<int> ids, object value, string fieldName, Form owner = null)
        {
            try
            {
                if (ids.IsListNullOrEmpty() || string.IsNullOrWhiteSpace(fieldName))
                    return;

                // The workflow status column goes through the terms' own bulk path, and only when
                // the value is an int; all other fields are passed as strings with the first letter
                // upper-cased.
                if (fieldName == WORKFLOW_STATUS_COLUMN_FIELDNAME && value is int workflowStatusId)
                    unitOfWork.Term.BulkUpdateWorkflowStatusIdTerms(ids, workflowStatusId);
                else
                    unitOfWork.Term.BulkUpdateTerms(ids, value?.ToString(), fieldName.FirstCharToUpper());
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while updating terms:", owner);
            }
        }

        /// <summary>
        /// Passes every field name and value pair to the repository's bulk-copy update for one
        /// term. A null or empty dictionary does nothing.
        /// </summary>
        public void BulkUpdateSingleTerm(int termId, Dictionary<string, object> fieldNameWithValuePairs, Form owner = null)
        {
            try
            {
                if (fieldNameWithValuePairs.IsNullOrEmpty())
                    return;

                unitOfWork.Term.BulkCopyTermsUpdateSingleTerm(termId, fieldNameWithValuePairs);
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while updating terms:", owner);
            }
        }

        /// <summary>
        /// The handler may be null, in which case an error is swallowed without being reported.
        /// </summary>
        public void UpdateTermTitle(int termId, string newTitle, IExceptionHandler exceptionHandler)
        {
            try
            {
                unitOfWork.Term.UpdateTermTitle(termId, newTitle);
                unitOfWork.Save();
            }
            catch (Exception ex)
            {
                exceptionHandler?.Handle(ex, "Error while updating term title:", null);
            }
        }

        /// <summary>
        /// An empty or null id list counts as success and nothing is touched.
        /// </summary>
        public bool UpdateTermsType(IEnumerable<int> termsIds, int newTermTypeId, IExceptionHandler exceptionHandler)
        {
            if (!termsIds.IsNullOrEmpty())
            {
                try
                {
                    unitOfWork.Term.UpdateTermsType(termsIds, newTermTypeId);
                }
                catch (Exception ex)
                {
                    exceptionHandler.Handle(ex, "Error while updating terms type:", null);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Overwrites a term's descriptions and numbered custom fields with imported values and
        /// stamps the current user as ModifiedBy. It returns false when the term does not exist or
        /// any step throws.
        /// </summary>
        public bool UpdateTermFromImportDescriptions(Term term, Form owner)
        {
            try
            {
                GlossaryTerms glossaryTerm = unitOfWork.Term.Get(term.Id);
                if (glossaryTerm is null)
                    return false;

                glossaryTerm.Description = term.Description;
                glossaryTerm.DescriptionPlain = term.DescriptionPlain;
                glossaryTerm.DescriptionSearch = term.DescriptionPlain?.ToLower();
                glossaryTerm.ModifiedBy = LoginStrategy.GetUserName();
                foreach (var cf in term.CustomFields)
                {
                    string fieldName = cf.Key;
                    // Everything after the first five characters of the key is read as a 1-based
                    // field number. If the part from the sixth character on is "3", then cfNumber
                    // is 3 and Fields[2] is written. A non-numeric or out-of-range number throws,
                    // and then nothing is saved.
                    int cfNumber = int.Parse(fieldName.Substring(5, fieldName.Length - 5));
                    glossaryTerm.Fields[cfNumber - 1] = cf.Value.Value;
                }

                // Update and Save run only after every custom field was copied, so a bad key
                // leaves the stored term unchanged.
                unitOfWork.Term.Update(glossaryTerm);
                unitOfWork.Save();
                return true;
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while updating term:", owner);
                return false;
            }
        }
    }
}
