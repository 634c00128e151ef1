/*
 * Pairs source column names with target column names by the cosine similarity of their character
 * n-gram counts. Each name is reduced to lowercase ASCII letters and digits, split into every
 * substring of one to three characters, and counted against a vocabulary of all substrings found
 * in both lists. Every source is then scored against every target. Scores below the matching
 * level's threshold are dropped and the rest are sorted best first. A greedy pass then keeps each
 * source and each target at most once, unless a score reaches 0.99. The stages run as thread-pool
 * tasks, but the public method blocks until all of them finish.
 */
using Brivitro.App.UserControls.DataLineage;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Brivitro.App.Helpers.DataLineage
{
    public class CosineSimilarity
    {
        private const double DEFAULT_HIGH_CONFIDENCE_FACTOR = 0.9;
        private const double DEFAULT_MID_CONFIDENCE_FACTOR = 0.75;
        private const double DEFAULT_LOW_CONFIDENCE_FACTOR = 0.5;
        private const double FACTOR_WHEN_SAME = 0.99;
        /// <summary>
        /// The 0.7 initial value is always overwritten in the constructor by the factor for the
        /// chosen matching level.
        /// </summary>
        private readonly double confidenceFactor = 0.7;

        private string[] ListOfColumnsLineageFrom { get; }
        private string[] ListOfColumnsLineageTo { get; }

        public CosineSimilarity(List<string> listOfColumnsLineageFrom, List<string> listOfColumnsLineageTo, ColumnMatchingLevel matchingLevel)
        {
            // Copied into arrays so that the row and column positions in the score matrix index
            // straight back to the names.
            this.ListOfColumnsLineageFrom = listOfColumnsLineageFrom.ToArray();
            this.ListOfColumnsLineageTo = listOfColumnsLineageTo.ToArray();
            this.confidenceFactor = GetConfidenceFactor(matchingLevel);
        }

        /// <summary>
        /// Input arrives sorted by score descending, so the first pair seen for a source or a
        /// target wins. For example, from (a,x,0.95), (a,y,0.80), (b,x,1.0), the pair (a,y) is
        /// skipped because a is already used, while (b,x) is kept because 1.0 is at least 0.99.
        /// </summary>
        public IEnumerable<(string Source, string Target, double Value)> GetCosineSimilarityFlatWithNamesUnique()
        {
            var list = GetCosineSimilarityFlatWithNames(confidenceFactor);
            List<(string Source, string Target, double Value)> result = new();

            foreach (var record in list)
            {
                if (!result.Any(recordUnique => (recordUnique.Source == record.Source ||
                                                recordUnique.Target == record.Target) && 
                                                record.Value < FACTOR_WHEN_SAME))
                    result.Add(record);
            }

            return result;
        }
        private IEnumerable<(string Source, string Target, double Value)> GetCosineSimilarityFlatWithNames(double confidenceFactor)
        {
            return GetCosineSimilarityFlat(confidenceFactor).Select(item => (ListOfColumnsLineageFrom[item.indexFrom], //Index in original array
                                                               ListOfColumnsLineageTo[item.indexTo], //Index in original array
                                                               item.value));
        }

        private IEnumerable<(int indexFrom, int indexTo, double value)> GetCosineSimilarityFlat(double confidenceFactor)
        {
            ConfidenceFactorValidation(confidenceFactor);

            // Runs the async pipeline on the thread pool and blocks for its result. The matrix is
            // then flattened to (source index, target index, score) and filtered inclusively at
            // the threshold. Ties keep no guaranteed order beyond the score.
            return Task.Run(() => GetCosineSimilarityResultsAsync()).GetAwaiter()
                .GetResult()
                .SelectMany((item, indexFrom) => item.Select((value, indexTo) => (indexFrom, indexTo, value)))
                .Where(item => item.value >= confidenceFactor)
                .OrderByDescending(item => item.value);
        }

        private void ConfidenceFactorValidation(double confidenceFactor)
        {
            // Both bounds are inclusive; the values from GetConfidenceFactor always fall inside
            // them.
            if (confidenceFactor < 0.0 || 1.0 < confidenceFactor)
                throw new Exception($"The confidenceFactor should be greater than or equal to 0 and less than or equal to 1.");
        }

        private async Task<IEnumerable<IEnumerable<double>>> GetCosineSimilarityResultsAsync()
        {
            // cleaning data
            var cleanDataTaskFrom = CleanDataOnArray(ListOfColumnsLineageFrom);
            var cleanDataTaskTo = CleanDataOnArray(ListOfColumnsLineageTo);

            // getting all possibilities
            var allPossibilitiesTaskFrom = AllPossibilitiesOnEnumerable(cleanDataTaskFrom);
            var allPossibilitiesTaskLineageTo = AllPossibilitiesOnEnumerable(cleanDataTaskTo);

            // WhenAll enumerates the lazy Select chains, so the cleaning and n-gram tasks actually
            // start here; the results keep input order.
            var allPossibilitiesLineageFrom = await Task.WhenAll(allPossibilitiesTaskFrom);
            var allPossibilitiesLineageTo = await Task.WhenAll(allPossibilitiesTaskLineageTo);
            // One shared vocabulary makes every vector the same length, with position i meaning
            // the same n-gram in all of them.
            List<string> allDistinctPossibilities = AllDistinctPossibilities(allPossibilitiesLineageFrom, allPossibilitiesLineageTo);

            var listOfTasksOfVectorsFrom = ToVectorOnEnumerable(allPossibilitiesLineageFrom, allDistinctPossibilities);
            var listOfTasksOfVectorsTo = ToVectorOnEnumerable(allPossibilitiesLineageTo, allDistinctPossibilities);

            var listOfVectorsFrom = await Task.WhenAll(listOfTasksOfVectorsFrom);
            var listOfVectorsTo = await Task.WhenAll(listOfTasksOfVectorsTo);

            // Row i holds source i's scores against each target in order. Rows are built lazily
            // and block on .Result only when the caller enumerates them.
            return listOfVectorsFrom.Select(vecFrom => Task.Run(() => listOfVectorsTo.Select(vecTo => Task.Run(() => GetCosineSimilarity(vecFrom, vecTo, allDistinctPossibilities.Count))))).Select(x=> Task.WhenAll(x.Result).Result);
        }

        private IEnumerable<Task<string>> CleanDataOnArray(string[] array)
        {
            return array.Select(col => Task.Run(() => CleanData(col)));
        }

        private IEnumerable<Task<List<string>>> AllPossibilitiesOnEnumerable(IEnumerable<Task<string>> enumerable)
        {
            return enumerable.Select(colTask => Task.Run(() => AllPossibilities(colTask)));
        }

        private IEnumerable<Task<List<int>>> ToVectorOnEnumerable(IEnumerable<List<string>> enumerable, List<string> allDistinctPossibilities)
        {
            return enumerable.Select(list => Task.Run(() => ToVector(list, allDistinctPossibilities)));
        }

        private static string CleanData(string text)
        {
            // For example, "Customer_ID" becomes "customerid". A null name makes Regex.Replace
            // throw.
            var rgx = new Regex("[^a-zA-Z0-9]");
            var textClean = rgx.Replace(text, "").ToLower();
            return textClean;
        }

        private static List<string> AllPossibilities(Task<string> wordTask)
        {
            List<string> listOfAllpossibilitiesReturned = new ();
            string word = wordTask.GetAwaiter().GetResult();
            
            // Counts every substring of length 1 to 3. For example, "abcd" yields a, ab, abc, b,
            // bc, bcd, c, cd, d. Repeats are kept, so counts reflect how often an n-gram occurs.
            for (int i = 0; i < word.Length; i++)
            {
                for (int j = i; j < word.Length && j < i + 3; j++)
                {
                    //for trigrams, it should be < i+3 , for other
                    //for quadgrams, j < i + 4, etc.
                    listOfAllpossibilitiesReturned.Add(word[i..(j + 1)]);
                }
            }
            return listOfAllpossibilitiesReturned;
        }

        private static List<string> AllDistinctPossibilities(IEnumerable<List<string>> listFrom, IEnumerable<List<string>> listTo)
        {
            return listFrom.SelectMany(x => x).Concat(listTo.SelectMany(x=>x)).Distinct().ToList();
        }

        private static List<int> ToVector(List<string> listOfAllpossibilities, List<string> allDistinctPossibilities)
        {
            // Each position counts how often that vocabulary entry occurs in the name's n-gram
            // list; entries the name lacks count 0.
            return allDistinctPossibilities.Select(y => listOfAllpossibilities.Count(z => z == y)).ToList();
        }

        private static double GetCosineSimilarity(List<int> vectorFrom, List<int> vectorTo, int n)
        {
            double sum = 0.0;
            double x2 = 0.0;
            double y2 = 0.0;
            for (int i = 0; i < n; i++)
            {
                sum += vectorFrom[i] * vectorTo[i];
                x2 += System.Math.Pow(vectorFrom[i], 2);
                y2 += System.Math.Pow(vectorTo[i], 2);
            }
            // A name with no letters or digits gives a zero vector and a 0/0 NaN score; NaN fails
            // the threshold comparison, so that pair is dropped.
            return sum / (System.Math.Sqrt(x2) * System.Math.Sqrt(y2));
        }

        private static double GetConfidenceFactor(ColumnMatchingLevel matchingLevel)
        {
            // Any level other than the three listed falls back to the strictest threshold, 0.9.
            return matchingLevel switch
            {
                ColumnMatchingLevel.High => DEFAULT_HIGH_CONFIDENCE_FACTOR,
                ColumnMatchingLevel.Mid => DEFAULT_MID_CONFIDENCE_FACTOR,
                ColumnMatchingLevel.Low => DEFAULT_LOW_CONFIDENCE_FACTOR,
                _ => DEFAULT_HIGH_CONFIDENCE_FACTOR,
            };
        }
    }
}
