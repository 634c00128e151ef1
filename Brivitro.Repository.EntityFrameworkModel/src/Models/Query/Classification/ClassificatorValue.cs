/*
 * Positional record pairing a string value with an integer count.
 */
namespace Brivitro.Repository.EntityFrameworkModel.Models.Query.Classification;

public record ClassificatorValue(string Value, int Count);
