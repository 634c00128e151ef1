/*
 * Count limits, section labels and one-letter status codes for lookup values.
 */
namespace Brivitro.Helpers.Consts
{
    public static class LookupsConsts
    {
        public const string IMPORT_LOOKUP_VALUES_LINK_START = "ImportLookupValues";
        /// <summary>
        /// The three count limits rise in order: 1,000, then 50,000, then 100,000.
        /// </summary>
        public const int MAX_VALUES_WITH_NO_VERIFICATION = 1000;
        public const int MAX_VALUES_WITH_NO_OMITTING_WARNING = 50000;
        public const int MAX_VALUES_COUNT = 100000;
        public const string FOR_REVIEW = "For Review";
        public const string VALUES = "Values";
        public const string REJECTED = "Rejected";

        /// <summary>
        /// Rejected is 'D', not 'R', because 'R' marks values for review.
        /// </summary>
        public const char APPROVED_STATUS = 'A';
        public const char REJECTED_STATUS = 'D';
        public const char FOR_REVIEW_STATUS = 'R';
    }
}
