namespace Brivitro.App.Classes.Synchronize.Tools
{
    /// <summary>
    /// A grid row whose linked terms are shown and edited in a terms column.
    /// </summary>
    public interface IObjectWithLinkedTerms
    {
        DataLinkDataContainer LinkedTermsDataContainer { get; }
    }
}
