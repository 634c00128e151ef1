/*
 * Adapts CosineSimilarity to ITextSimilarity, building a fresh matcher for each call with the
 * stored matching level and mapping its unique name pairs to SimilarityResult objects.
 */
using Brivitro.App.UserControls.DataLineage;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.Helpers.DataLineage
{
    public class CosineSimilarityWrapper : ITextSimilarity
    {
        private readonly ColumnMatchingLevel matchingLevel;

        public CosineSimilarityWrapper(ColumnMatchingLevel matchingLevel)
        {
            this.matchingLevel = matchingLevel;
        }

        public IEnumerable<SimilarityResult> GetMostSimilar(List<string> collection1, List<string> collection2)
        {
            // The similarity is computed when this is called, not when the returned sequence is
            // enumerated.
            CosineSimilarity cosineSimilarity = new(collection1, collection2, matchingLevel);
            return cosineSimilarity.GetCosineSimilarityFlatWithNamesUnique().Select(x => new SimilarityResult(x.Source, x.Target, x.Value));
        }
    }
}
