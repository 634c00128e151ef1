/*
 * Holds one field found in an app script with its table, source, app id and direct-query flag.
 */
#nullable disable

namespace Brivitro.QlikSenseConnector.Models.QlikSenseObjects;

public class ScriptFields
{
    public string Field { get; set; }
    public string Table { get; set; }
    public string Source { get; set; }
    public bool DirectQuery { get; set; }
    public string AppId { get; set; }
}
