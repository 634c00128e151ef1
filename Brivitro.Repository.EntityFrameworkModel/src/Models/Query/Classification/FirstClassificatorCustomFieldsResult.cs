/*
 * Positional record holding one type CustomFields entry and one classification CustomFields entry.
 */
namespace Brivitro.Repository.EntityFrameworkModel.Models.Query.Classification;

public record FirstClassificatorCustomFieldsResult(CustomFields TypeCustomField, CustomFields ClassificationCustomField);
