namespace Brivitro.SapBusinessObjectsConnector.Models.Variables;

/// <summary>
/// Pairs a variable summary with the variable's full description.
/// </summary>
public class VariableWithDetails
{
    public VariableSummary VariableSummary { get; private set; }
    public Variable Variable { get; private set; }

    public VariableWithDetails(VariableSummary variableSummary, Variable variable)
    {
        VariableSummary = variableSummary;
        Variable = variable;
    }
}
