/*
 * Writes imported descriptions and custom field values onto existing glossary terms and records
 * what changed in history. The constructor narrows the general import models to glossary entry
 * models, and ProcessSaving walks the selected ones: it loads each term, merges the imported
 * description with the stored one, updates the term through TermsUpdatingService, writes custom
 * field values and collects history models. A progress form is opened before the loop, stepped
 * once per model in a finally block and closed afterwards. History rows from every term are
 * inserted in one call after the loop, and then custom fields are reloaded and a summary is shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Brivitro.App.History.Helpers;
using Brivitro.App.History.Services;
using Brivitro.App.ImportDescriptions.Tools;
using Brivitro.App.Tools.CustomFields;
using Brivitro.CustomControls;
using Brivitro.DataProcessing.Classes;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Model.Data.History;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;

namespace Brivitro.App.ImportDescriptions.Processing.Saving
{
    public class SaveGlossaryEntriesProcessor : SaveProcessorBase<GlossaryEntryImportDataModel>
    {
        /// <summary>
        /// Passed to the term update call, while the owner parameter of ProcessSaving parents the
        /// progress form and the summary message.
        /// </summary>
        private readonly Form owner;
        private readonly IHistoryInserterService historyInserterService;

        public SaveGlossaryEntriesProcessor(CustomFieldsSupport customFieldsSupport,
           IEnumerable<ImportDataModel> modelsGeneral, Form owner, IHistoryInserterService historyInserterService) : base(customFieldsSupport)
        {
            // Cast throws InvalidCastException on the first element that is not a
            // GlossaryEntryImportDataModel; ToList materialises the list once.
            Models = modelsGeneral.Cast<GlossaryEntryImportDataModel>().ToList();
            this.owner = owner;
            this.historyInserterService = historyInserterService;
        }

        public override bool ProcessSaving(int glossaryId, Form owner)
        {
            // Deferred query that Any, Count and the foreach each evaluate again.
            var selectedModels = Models.Where(x => x.IsAnySelected);
            if (!selectedModels.Any())
            {
                // With nothing selected, no progress form or summary is shown and the save still
                // counts as successful.
                return true;
            }

            // The maximum equals the number of selected models, matching the one step per model
            // taken in the finally block.
            ProgressWaitFormInvoker.ShowProgressWaitForm(selectedModels.Count(), owner,
                new ProgressWaitFormSettings()
                {
                    FormTitle = "Saving data, please wait",
                    ProgressLabel = "Preparing data",
                });
            // Filled for every updated term and custom field, then written in a single insert
            // after the loop.
            var assignmentClosuresToHistory = new List<HistoryModel>();
            foreach (var model in selectedModels)
            {
                try
                {
                    var termId = model.GlossaryEntryId.Value;
                    var objectType = SharedObjectTypeEnum.ObjectType.Term;
                    var existingTerm = StaticData.UnitOfWork.Term.Query()
                        .Where(term => term.TermId == termId)
                        .Select(term => new ObjectWithTitleAndHtmlDescriptionHistory()
                        {
                            ObjectId = term.TermId,
                            Title = term.Title,
                            Description = term.Description,
                            DescriptionPlain = term.DescriptionPlain,
                        })
                        .FirstOrDefault();
                    if (existingTerm == null)
                    {
                        // Skipped terms still advance the progress bar through the finally block.
                        continue;
                    }

                    // The HTML description passes through FixDescription, while the plain
                    // description keeps the raw overwrite value.
                    var description = model.Description.IsSelectedAndImported ?
                        PrepareValue.FixDescription(model.Description.OverwriteValue) : existingTerm.Description;
                    var descriptionPlain = model.Description.IsSelectedAndImported
                        ? model.Description.OverwriteValue : existingTerm.DescriptionPlain;
                    // Counts as a change only when the description was imported and differs from
                    // the stored one.
                    var wasChangedDescription = description != existingTerm?.Description && model.Description.IsSelectedAndImported;
                    //description is null or is empty string
                    if (string.IsNullOrEmpty(description))
                    {
                        // Null and empty are treated as equal, so a stored null replaced by an
                        // imported empty string is not recorded as a change.
                        if (string.IsNullOrEmpty(existingTerm?.Description))
                        {
                            wasChangedDescription = false;
                        }
                    }

                    ProgressWaitFormInvoker.ChangeWaitFormLabel("Updating data");
                    var term = new Brivitro.Data.Base.Commands.Parameters.Types.Term
                    {
                        Id = termId,
                        DatabaseId = glossaryId,
                        Description = description,
                        DescriptionPlain = descriptionPlain
                    };
                    // Copies the model's custom field values onto term, where RetrieveCustomFields
                    // reads them after the update.
                    SetCustomFields(term, model);
                    var service = new Glossaries.Terms.TermsUpdatingService(StaticData.UnitOfWork);
                    // When the update fails, the custom fields and history for this term are not
                    // written.
                    if (!service.UpdateTermFromImportDescriptions(term, this.owner))
                    {
                        continue;
                    }

                    ProgressWaitFormInvoker.ChangeWaitFormLabel("Updating custom fields");
                    CustomFieldContainer customFields = new CustomFieldContainer(
                        objectType,
                        termId,
                        CustomFieldsSupport);
                    customFields.RetrieveCustomFields(term);
                    customFields.UpdateCustomFieldDefinitionValues(objectType,
                        StaticData.UnitOfWork.CustomField.UpdateCustomFieldValues);
                    // Adds the description history entry for the term; the title is never imported
                    // here, so titleWasChanged is false.
                    HistoryCreateHistoryModelHelper.ReturnCreatedHistoryModels(
                        glossaryId, 
                        assignmentClosuresToHistory, 
                        termId,
                        model.EntryTitle,
                        description,
                        descriptionPlain,
                        titleWasChanged: false, 
                        wasChangedDescription,
                        wasCustomField: false,
                        objectType,
                        "glossary_terms");
                    // A null Fields array gives an empty sequence, and only selected fields whose
                    // overwrite value differs from the current value get a history entry.
                    foreach (var field in model.Fields?.Where(field =>
                        field != null && 
                        field.IsSelected &&
                        field.CurrentValue != field.OverwriteValue) ?? Enumerable.Empty<FieldData>())
                    {
                        // The column name comes from the 1-based array position, so Fields[0]
                        // gives "field1" and Fields[2] gives "field3".
                        HistoryCreateHistoryModelHelper.ReturnCreatedHistoryModels(
                            glossaryId,
                            assignmentClosuresToHistory,
                            termId,
                            name: null,
                            field?.OverwriteValue,
                            descriptionPlain: null,
                            titleWasChanged: false,
                            descriptionWasChanged: false,
                            wasCustomField: true,
                            SharedObjectTypeEnum.ObjectType.Term,
                            "glossary_terms",
                            $"field{Array.IndexOf(model.Fields, field) + 1}");
                    }
                }
                finally
                {
                    ProgressWaitFormInvoker.StepProgressWaitForm();
                }
            }

            // Runs once, after every selected model has been handled.
            historyInserterService.InsertCustomFieldsToHistory(assignmentClosuresToHistory);
            ProgressWaitFormInvoker.CloseProgressWaitForm();
            // Reloads the definitions using the licence's custom field limit so that later reads
            // see the values just saved.
            CustomFieldsSupport.LoadCustomFields(Licences.Licence.GetCustomFieldsLimit(), true);
            ShowSummaryMessage(owner);
            return true;
        }
    }
}
