/*
 * Query result pairing two sequences of CustomFields, one for types and one for classifications.
 */
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models.Query.Classification;

public record ClassificatorCustomFieldsResult(IEnumerable<CustomFields> TypeCustomFields, IEnumerable<CustomFields> ClassificationCustomFields);
