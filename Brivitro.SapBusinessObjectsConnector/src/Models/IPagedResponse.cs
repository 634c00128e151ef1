using System.Collections.Generic;

namespace Brivitro.SapBusinessObjectsConnector.Models;

/// <summary>
/// One page of an offset-paged list response; an empty page ends the listing.
/// </summary>
public interface IPagedResponse<TItem>
{
    IEnumerable<TItem> Items { get; }
}
