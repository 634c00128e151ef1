namespace Brivitro.SapBusinessObjectsConnector.Models;

/// <summary>
/// One page of a list response that links to the next page; a missing link ends the listing.
/// </summary>
public interface IPagedResponseWithNextPageLink<TItem> : IPagedResponse<TItem>
{
    string NextPageLink { get; }
}
