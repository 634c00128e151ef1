/*
 * Gathers what the connector knows about one app: identity, script, URL, stream, dates, sheets and
 * table information. It can be built from either of two JSON shapes.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.QlikSenseConnector.Models.QlikSenseObjects;

public class AppObject
{
    public string Name { get; set; }
    public string Id { get; set; }
    public string Script { get; set; }
    public string Url { get; set; }
    public string Description { get; set; }
    public Stream Stream { get; set; }
    public DateTime? CreateDate { get; set; }
    public DateTime? ModifyDate { get; set; }
    public List<SheetItem> Sheets { get; set; }
    public AppTablesInfo AppTablesInfo { get; set; }

    /// <summary>
    /// Built from an app-list entry, the id comes from ResourceAttributes and the URL from
    /// Links.Self.Href, so both must be present. Stream, Script, Sheets and AppTablesInfo stay
    /// unset.
    /// </summary>
    public AppObject(AppItem appItem)
    {
        this.Name = appItem.Name;
        this.Id = appItem.ResourceAttributes.Id;
        this.Url = appItem.Links.Self.Href;
        this.Description = appItem.Description;
        this.CreateDate = appItem.CreatedAt;
        this.ModifyDate = appItem.UpdatedAt;
    }

    /// <summary>
    /// Built from a full app description, Url stays unset. A null stream is replaced by one named
    /// "Unpublished" with an empty id.
    /// </summary>
    public AppObject(AppFull appFull)
    {
        this.Name = appFull.Name;
        this.Id = appFull.Id;
        this.Description = appFull.Description;
        this.CreateDate = appFull.CreatedDate;
        this.ModifyDate = appFull.ModifiedDate;
        this.Stream = appFull?.Stream ?? new Stream
        { Id = string.Empty, Name = "Unpublished" };
    }

}
