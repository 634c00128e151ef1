/*
 * Contract for inserting a glossary term, with or without custom fields; both return a nullable
 * int.
 */
using Brivitro.DataProcessing.CustomFields;

namespace Brivitro.App.Glossaries.Terms;

public interface ITermsInsertingService
{
    /// <summary>
    /// Takes the description in two forms, description and descriptionPlain, plus nullable parent
    /// and type ids.
    /// </summary>
    int? InsertTerm(int documentationId, int? parentId, string title, int? termTypeId, string description, string descriptionPlain, int workflowStatusId);

    int? InsertTermWithCustomFields(int documentationId, int? parentId, string title, int? termTypeId,
        string description, string descriptionPlain, int workflowStatusId, CustomFieldContainer customFields);
}
