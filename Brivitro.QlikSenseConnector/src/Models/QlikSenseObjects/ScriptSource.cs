/*
 * Pairs script text with its source name and whether that source is read by direct query, all set
 * through the constructor.
 */
namespace Brivitro.QlikSenseConnector.Models.QlikSenseObjects;

public class ScriptSource
{
    public string Script { get; set; }
    public string Source { get; set; }
    public bool DirectQuery { get; set; }

    public ScriptSource(string script, string source, bool directquery)
    {
        this.Script = script;
        this.Source = source;
        this.DirectQuery = directquery;
    }
}
