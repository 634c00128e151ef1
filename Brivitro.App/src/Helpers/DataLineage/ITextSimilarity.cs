/*
 * Contract for comparing two string lists and returning the most similar matches as results.
 */
using System.Collections.Generic;

namespace Brivitro.App.Helpers.DataLineage
{
    public interface ITextSimilarity
    {
        IEnumerable<SimilarityResult> GetMostSimilar(List<string> collection1, List<string> collection2);
    }
}
