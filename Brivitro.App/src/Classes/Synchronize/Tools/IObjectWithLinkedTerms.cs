namespace Brivitro.App.Classes.Synchronize.Tools
{
    /// <summary>
    /// A grid row whose linked terms are shown and edited in a terms column.
    /// </summary>
    public interface IObjectWithLinkedTerms
    {
        DataLinkDataContainer LinkedTermsDataContainer { get; }

        /// <summary>
        /// The braced ids of the linked terms in one string (e.g. "{TERM_1}{TERM_7}"), which the
        /// terms column's filter matches against.
        /// </summary>
        string LinkedTermsIdsWithBracesString { get; }
    }
}
