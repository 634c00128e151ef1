/*
 * Inserts a list of bulk-entered glossary rows as terms, always writing a parent before its
 * children, while a cancellable progress form is shown. InsertTerms loops over the rows and
 * normalises each description. It then hands the row to the recursive InsertTerm, which first
 * inserts any uninserted parent from the same list, then writes the term and stores its new id on
 * the row. After the loop, history, following, workflow history and custom field values are
 * written for every row that has an id. Rows that already have an id are skipped, so a later call
 * on the same list only touches rows not yet inserted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Brivitro.App.Community.Services;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Glossaries.Terms;
using Brivitro.App.History.Helpers;
using Brivitro.App.History.Services;
using Brivitro.App.Tools.UI;
using Brivitro.App.Workflows.Controllers;
using Brivitro.App.Workflows.Models;
using Brivitro.App.Workflows.Services;
using Brivitro.CustomControls;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.DataProcessing.Synchronize;
using Brivitro.Model.Data.Catalogs;
using Brivitro.Model.Data.Glossary;
using Brivitro.Model.Data.History;
using Brivitro.Model.Data.OtherObjects;
using Brivitro.Resources;
using Brivitro.Shared.Enums;
using Brivitro.Tracking.Helpers.Tracking;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraRichEdit;

namespace Brivitro.App.Tools
{
    /*
     * Bulk term inserter supports inserting terms hierarchy
     */
    public class BulkTermInserter
    {
        /// <summary>
        /// Rows to insert. InsertTerm writes InsertedId and custom field ids back into these same
        /// objects, and the depth guard uses their count.
        /// </summary>
        private readonly List<BulkTermModel> dataSource;
        private readonly IUnitOfWork unitOfWork;
        private readonly IWorkflowsDataController workflowsDataController;
        private readonly int databaseId;
        private readonly IWorkflowStatusHistoryService workflowsService;
        private readonly IFollowingService followingService;
        private readonly ITermsInsertingService termsInsertingService;
        private readonly IHistoryInserterService historyInserterService;

        /// <summary>
        /// The workflow history, following and term inserting services are built here on the given
        /// unit of work; the history inserter comes from the caller.
        /// </summary>
        public BulkTermInserter(IUnitOfWork unitOfWork,
            IWorkflowsDataController workflowsDataController,
            int databaseId,
            List<BulkTermModel> dataSource, 
            IHistoryInserterService historyInserterService)
        {
            this.dataSource = dataSource;
            this.unitOfWork = unitOfWork;
            this.workflowsDataController = workflowsDataController;
            this.databaseId = databaseId;
            this.workflowsService = new WorkflowStatusHistoryService(unitOfWork);
            this.followingService = new FollowingService(unitOfWork);
            this.termsInsertingService = new TermsInsertingService(unitOfWork);
            this.historyInserterService = historyInserterService;
        }

        public void InsertTerms(Form owner)
        {
            try
            {
                // Value is read later without a null check, so a missing default term type makes
                // the loop throw on the first row it reaches. The outer finally still closes the
                // progress form.
                int? defaultTermTypeId = unitOfWork.GlossaryTermTypes.GetDefaultTermTypeId();
                var termTypes = unitOfWork.GlossaryTermTypes.GetTermTypes();
                var workflowStatus = workflowsDataController.GetDefaultStatusForTypeOrClass(SharedObjectTypeEnum.ObjectType.Term);

                // The token is only checked at the top of each row. Cancelling therefore stops
                // before the next row, and the finalising steps still run for the rows inserted so
                // far.
                var cancellationTokenSource = new CancellationTokenSource();
                ProgressWaitFormInvoker.ShowProgressWaitForm(dataSource.Count, owner, new ProgressWaitFormSettings
                {
                    FormTitle = ResourcesTools.ResourcesExtensions.LoadString("Resources.TextResources.TermForms.AddingTermsPleaseWait")
                        .TrimEnd('.'),
                    CancellationTokenSource = cancellationTokenSource
                });

                var historyModels = new List<HistoryModel>();
                foreach (BulkTermModel item in dataSource)
                {
                    try
                    {
                        ProgressWaitFormInvoker.ChangeWaitFormLabel(ResourcesTools.ResourcesExtensions.LoadString("ResourcesCommon.Messages.AddingTerm") +
                                                                    ": " + item.EntryTitle);
                        if (cancellationTokenSource.IsCancellationRequested)
                        {
                            break;
                        }

                        // Rows inserted earlier are skipped here so no term is written twice. This
                        // includes parents that InsertTerm's recursion inserted out of order.
                        if (item.IsInserted)
                        {
                            continue;
                        }

                        // In the dark skin the description's colours are translated for storage,
                        // and the plain text is rebuilt from the same document. A row with only a
                        // plain description has no colours and keeps its text.
                        if (SkinsManager.IsCurrentSkinDark && item.DescriptionHtml != null)
                        {
                            using var richEditDocumentServer = new RichEditDocumentServer();
                            richEditDocumentServer.HtmlText = item.DescriptionHtml;

                            item.DescriptionHtml = SkinsManager.DarkSkin.GetHtmlTranslatedColors(richEditDocumentServer);
                            item.DescriptionPlain = richEditDocumentServer.Text;
                        }

                        // Example: a plain description of "  " sets both fields to null, so the
                        // term is stored with no description. This also clears HTML whose document
                        // text is blank.
                        if (string.IsNullOrWhiteSpace(item.DescriptionPlain))
                        {
                            item.DescriptionHtml = null;
                            item.DescriptionPlain = null;
                        }

                        // Depth starts at 1, and each step up a chain of uninserted parents adds
                        // one.
                        InsertTerm(historyModels, item, termTypes, defaultTermTypeId.Value, workflowStatus, 1);
                    }
                    finally
                    {
                        // Runs on break and continue too, so the progress bar advances once for
                        // every row visited.
                        ProgressWaitFormInvoker.StepProgressWaitForm();
                    }
                }

                // Evaluated lazily, so each of the calls below scans the list again. It picks
                // every row with an id, including rows inserted by an earlier call on the same
                // list.
                var termsInserted = dataSource.Where(term => term.InsertedId.HasValue);

                ProgressWaitFormInvoker.ChangeWaitFormLabel("Finalizing ...");
                // InsertTerm added these models: one for each term's title and description, plus
                // one for each non-empty custom field value.
                historyInserterService.InsertCustomFieldsToHistory(historyModels);
                followingService.StartFollowingNewObjects(SharedObjectTypeEnum.ObjectType.Term, termsInserted.Select(x => x.InsertedId.Value));
                workflowsService.InsertWorkflowHistoryEntries(termsInserted.Select(x => x.InsertedId.Value),
                    SharedObjectTypeEnum.ObjectType.Term,
                    workflowStatus.WorkflowStatusId,
                    workflowStatus.Name);

                // Relies on InsertTerm having set the object id and type on each row's custom
                // field container.
                CustomFieldContainer.InsertValuesForDefinition(
                    termsInserted.Select(x => x.CustomFields),
                    unitOfWork.CustomField.InsertCustomFieldValues,
                    SharedObjectTypeEnum.ObjectType.Term);
            }
            finally
            {
                // Closes the progress form whether the run finished, was cancelled or threw.
                ProgressWaitFormInvoker.CloseProgressWaitForm();
            }
        }

        /// <summary>
        /// Inserts one row. It first recurses into the row's parent from the list when that parent
        /// is still uninserted, so the parent's new id is available for the child. History entries
        /// are appended to historyModels.
        /// </summary>
        private void InsertTerm(List<HistoryModel> historyModels,
            BulkTermModel item, List<TermTypeObject> termTypes, int defaultTermTypeId, WorkflowStatusObject workflowStatus, int depth)
        {
            // Bounds the recursion: with 3 rows, a call at depth 4 returns without inserting. Rows
            // whose parents loop back to each other never get ids while they recurse, so without
            // this guard the recursion would not end.
            if (depth > dataSource.Count)
            {
                return;
            }

            if (item.ParentInBulkList is { IsInserted: false } parent)
            {
                // A parent listed after its child is inserted here, before the main loop reaches
                // it, so it gets the loop's handling of its description first.
                if (SkinsManager.IsCurrentSkinDark && parent.DescriptionHtml != null)
                {
                    using var richEditDocumentServer = new RichEditDocumentServer();
                    richEditDocumentServer.HtmlText = parent.DescriptionHtml;

                    parent.DescriptionHtml = SkinsManager.DarkSkin.GetHtmlTranslatedColors(richEditDocumentServer);
                    parent.DescriptionPlain = richEditDocumentServer.Text;
                }

                if (string.IsNullOrWhiteSpace(parent.DescriptionPlain))
                {
                    parent.DescriptionHtml = null;
                    parent.DescriptionPlain = null;
                }

                InsertTerm(historyModels, item.ParentInBulkList, termTypes, defaultTermTypeId, workflowStatus, depth + 1);
            }

            // Prefers the id just given to a parent from the list. Otherwise it uses the matched
            // existing term, and it is null when neither is set.
            int? parentId = item is { ParentInBulkList.IsInserted: true } ? item.ParentInBulkList.InsertedId : item?.ParentInDb?.TermId;
            // The title match is exact and case-sensitive. ValidateEntryType rewrites EntryType to
            // a listed spelling, which lets this match succeed. An unmatched or empty type falls
            // back to the default id.
            var termType = termTypes.FirstOrDefault(x => x.Title == item.EntryType);

            var insertedTermId = termsInsertingService.InsertTermWithCustomFields(databaseId, parentId, item.EntryTitle, termType?.TermTypeId ?? defaultTermTypeId,
                item.DescriptionHtml, item.DescriptionPlain,
                workflowStatus.WorkflowStatusId, item.CustomFields);
            // Setting InsertedId marks the row inserted, which stops both the main loop and any
            // later recursion from writing it again.
            item.InsertedId = insertedTermId;
            // Tags the container with the new term, so the custom field values written after the
            // loop are attached to it.
            item.CustomFields.SetObjectId(insertedTermId);
            item.CustomFields.SetObjectType(SharedObjectTypeEnum.ObjectType.Term);

            WorkWithBrivitroTrackingHelper.TrackFirstInSessionTermAdd();
            HistoryCreateHistoryModelHelper.ReturnCreatedHistoryModels (databaseId, historyModels, insertedTermId, item.EntryTitle, item.DescriptionHtml, item.DescriptionPlain,
                !string.IsNullOrEmpty(item.EntryTitle), !string.IsNullOrEmpty(item.DescriptionHtml), false, SharedObjectTypeEnum.ObjectType.Term,
                "glossary_terms");

            // Makes one history call for each custom field with a non-empty value, passing the
            // field name so each value is recorded separately.
            foreach (var dataCustomField in item.CustomFields.CustomFieldsData.Where(field => !string.IsNullOrEmpty(field.FieldValue)))
            {
                HistoryCreateHistoryModelHelper.ReturnCreatedHistoryModels(databaseId, historyModels, insertedTermId, null, dataCustomField.FieldValue, null, false, false, true, SharedObjectTypeEnum.ObjectType.Term, "glossary_terms", dataCustomField.CustomField.FieldName);
            }
        }
    }
}
