namespace Brivitro.App.UserControls.DataLineage;

/// <summary>
/// A function call that is not documented (e.g. MAX() or dbo.fn()) as the start of a column flow;
/// it is kept as a transformation text value holding the call.
/// </summary>
public class FunctionLineageObject : TransformationColumnLevelObject
{
    public FunctionLineageObject(string functionName) : base(functionName)
    {
    }
}
