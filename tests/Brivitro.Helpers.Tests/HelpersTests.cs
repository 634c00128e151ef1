/*
 * Covers three helpers. Result fails only when it holds an error-level entry. Slice splits a
 * sequence into a fixed number of contiguous, near-equal parts. EscapeSearchWordsWildcards makes
 * LIKE wildcards literal.
 */
using System.Linq;
using Brivitro.Helpers.Extensions;
using Brivitro.Helpers.Extensions.SQL;
using Brivitro.Helpers.Tools;
using Xunit;

namespace Brivitro.Helpers.Tests
{
    public class HelpersTests
    {
        [Fact]
        public void Only_errors_make_a_result_fail()
        {
            Result<int> result = Result.Success(5);
            // A warning is recorded but leaves the result successful with its data; the next
            // AddError, which gives no level, counts as an error.
            result.AddError("Name", "Check the name.", ErrorLevel.Warning);

            Assert.True(result.IsSuccess);
            Assert.Equal(5, result.Data);

            result.AddError("Name", "The name is missing.");

            Assert.True(result.IsFailure);
            // Result.From carries both entries, the warning included, into the new result.
            Assert.Equal(2, Result.From(result, "x").Errors.Count);
        }

        [Fact]
        public void Slices_give_leftover_items_to_the_first_slices()
        {
            // Ten items in three slices: 10 / 3 = 3 with 1 left over, which goes to the first
            // slice, giving 4, 3, 3. The slices are contiguous, so the second holds 5, 6, 7.
            var slices = Enumerable.Range(1, 10).Slice(3).Select(x => x.ToArray()).ToArray();

            Assert.Equal(new[] { 4, 3, 3 }, slices.Select(x => x.Length));
            Assert.Equal(new[] { 5, 6, 7 }, slices[1]);
        }

        [Fact]
        public void Search_words_are_escaped_for_a_like_pattern()
        {
            // Both % and _ are prefixed with a backslash, so they match only themselves in a LIKE
            // pattern.
            Assert.Equal("50\\%\\_off", "50%_off".EscapeSearchWordsWildcards().Replace("''", "'"));
        }
    }
}
