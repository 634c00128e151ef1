using System.Collections.Generic;

namespace Brivitro.QlikSenseConnector.Models.QlikSenseObjects;

/// <summary>
/// A sheet of an app with the visual objects (cells) placed on it.
/// </summary>
public class SheetItem
{
    public string Id { get; set; }
    public string Title { get; set; }
    public string Description { get; set; }
    public List<Cell> Cells { get; set; }
}
