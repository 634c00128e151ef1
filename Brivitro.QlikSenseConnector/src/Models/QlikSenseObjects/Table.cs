#nullable disable
namespace Brivitro.QlikSenseConnector.Models.QlikSenseObjects;

/// <summary>
/// A table of an app's data model as its load metadata describes it; no JSON names are mapped.
/// </summary>
public class Table
{
    public string Name { get; set; }
    public bool IsSystem { get; set; }
    public bool IsSemantic { get; set; }
    public bool IsLoose { get; set; }
    public long NoOfRows { get; set; }
    public int NoOfFields { get; set; }
    public int NoOfKeyFields { get; set; }
    public string Comment { get; set; }
    public long ByteSize { get; set; }
}
