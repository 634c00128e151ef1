namespace Brivitro.App.UserControls.DataLineage;

/// <summary>
/// A constant in the script (e.g. 'A' or 1) as the start of a column flow; it is kept as a
/// transformation text value holding the constant's text.
/// </summary>
public class ConstantColumnLevelObject : TransformationColumnLevelObject
{
    public ConstantColumnLevelObject(string definition) : base(definition)
    {
    }
}
