using System.Collections.Generic;
using Brivitro.SSISConnector.DtsxParser.XmlModels.Tasks;

namespace Brivitro.App.Data.SSIS.Processors;

/// <summary>
/// The output columns of a data flow's sources that feed each input column of its destinations.
/// </summary>
public class MatchingColumns
{
    public Dictionary<InputColumn, List<OutputColumn>> InputToOutput { get; } = new Dictionary<InputColumn, List<OutputColumn>>();

    /// <summary>
    /// Adds the output column to the input's matches; the same output is not added twice.
    /// </summary>
    public void AddMatch(InputColumn input, OutputColumn output)
    {
        if (!InputToOutput.TryGetValue(input, out var outputs))
        {
            outputs = new List<OutputColumn>();
            InputToOutput.Add(input, outputs);
        }

        if (!outputs.Contains(output))
        {
            outputs.Add(output);
        }
    }
}
