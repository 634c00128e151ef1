/*
 * Yields a score 1.0 result for each item of the first list that has an equal string in the second
 * list, checked in the first list's order.
 */
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.Helpers.DataLineage
{
    public class ExactMatcher : ITextSimilarity
    {
        public IEnumerable<SimilarityResult> GetMostSimilar(List<string> collection1, List<string> collection2)
        {
            if (collection1 == null || collection2 == null)
                yield break;

            foreach (var item1 in collection1)
            {
                // Plain case-sensitive string equality. Repeated items in the first list each
                // yield their own result.
                var match = collection2.Where(x=>x== item1).FirstOrDefault();
                if (match != null)
                    yield return new SimilarityResult(item1, match, 1.0D);
            }

        }
    }
}
