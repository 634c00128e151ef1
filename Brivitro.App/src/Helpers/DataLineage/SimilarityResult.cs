namespace Brivitro.App.Helpers.DataLineage
{
    /// <summary>
    /// A pair of names from two collections and how similar they are (1.0 for an exact match).
    /// </summary>
    public record SimilarityResult(string Source, string Target, double Value);
}
