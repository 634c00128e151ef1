using System.Collections.Generic;
using System.Linq;
using Brivitro.App.Data.SSIS.Helpers;
using Brivitro.SSISConnector.DtsxParser;
using Brivitro.SSISConnector.DtsxParser.XmlModels.Tasks;
using Brivitro.Helpers.Extensions;
using Task = Brivitro.SSISConnector.DtsxParser.Task;

namespace Brivitro.App.Data.SSIS.Processors;

public class MatchingColumnsProcessor
{
    /// <summary>
    /// The order is significant: GetLineageIdsFromMidOutput stops at the first name here that finds
    /// any input, so earlier names take precedence. TryMatchNextInput uses substring matching, so
    /// "InputColumnID" also matches a property named "InputColumnLineageID".
    /// </summary>
    private readonly string[] propertyNames = { "OutputColumnLineageID", "SortColumnId", "AggregationColumnId", "InputColumnID", "InputColumnLineageID", "SourceColumn", "copyColumnId" };

    /// <summary>
    /// Core method. Iterate process of collection all fields with matching logic.
    /// </summary>
    public MatchingColumns GetMatchingColumns(Task task)
    {
        var result = new MatchingColumns();

        var sources = SSISHelper.FilterSourceComponentsForMatchingColumns(task.PipelineComponents);
        var destinations = SSISHelper.FilterDestComponentsForMatchingColumns(task.PipelineComponents);
        var intermediables = SSISHelper.FilterMidComponentsForMatchingColumns(task.PipelineComponents);

        // With no sources or no destinations the result stays empty. Intermediate components are
        // optional; without them only direct lineage matches are found.
        if (!sources.IsNullOrEmpty() && !destinations.IsNullOrEmpty())
        {
            // These queries are deferred. AssignExternalNames runs each time a sequence is
            // enumerated, and the recursion enumerates the mid sequences many times.
            var sourceOutputColumns = sources.SelectMany(GetColumnsFromComponentOutputForMatchingColumns);
            var destinationInputColumns = destinations.SelectMany(GetColumnsFromComponentInputForMatchingColumns);
            var midOutputColumns = intermediables.SelectMany(GetColumnsFromComponentOutputForMatchingColumns);
            var midInputColumns = intermediables.SelectMany(GetColumnsFromComponentInputForMatchingColumns);

            foreach (var destinationInput in destinationInputColumns)
            {
                // The destination column is passed twice. It is both the first step of the walk
                // and the key that every match found along the path is stored under.
                FindDestinationInputs(destinationInput, midOutputColumns, midInputColumns, sourceOutputColumns, result, destinationInput);
            }
        }

        return result;
    }

    /// <summary>
    /// Recursive method finding matching columns (source columns) corresponding current input (Inputs/inputColumn), traversing down intermediables (Inputs/inputColumns and Outputs/outputColumns).
    /// </summary>
    /// <param name="currentInput">Actual destinations input</param>
    /// <param name="midOutputColumns">List of all intermediables outputs columns</param>
    /// <param name="midInputColumns">List of all intermediables input columns</param>
    /// <param name="sourceOutputColumns">List of source output columns</param>
    /// <param name="matchingColumns">Result. For each source input we have list of matching source output columns</param>
    /// <param name="sourceInput">Initial source input</param>
    private void FindDestinationInputs(InputColumn currentInput, IEnumerable<OutputColumn> midOutputColumns,
        IEnumerable<InputColumn> midInputColumns, IEnumerable<OutputColumn> sourceOutputColumns, MatchingColumns matchingColumns, InputColumn sourceInput)
    {
        // A null column ends this branch of the walk.
        if (currentInput is null)
            return;

        // Looking for match between destination input column and source output column.
        SaveMatchingColumns(currentInput, sourceOutputColumns, matchingColumns, sourceInput);

        // Looking for match between destination input column and intermediable outputs. Go throw intermediable outputs
        var connectedMidOutputs = midOutputColumns
            .Where(oc => oc.LineageId == currentInput.LineageId);
        foreach (var midOutput in connectedMidOutputs)
        {
            // One lineage id can feed several mid outputs, and each is followed independently.
            ProcessMidOutput(midOutput);
        }

        void ProcessMidOutput(OutputColumn midOutput)
        {
            // Look for intermediable input lineages from OutputColumnLineageID, copyColumnId, SortColumnId, AggregationColumnId, InputColumnID (and all from InputColumnID), InputColumnLineageID.
            var midInputLineageIds = GetLineageIdsFromMidOutput(midOutput.LineageId);

            // An input that references the output's lineage is followed first. The fallback below
            // reads the output's own properties only when no input references it.
            if (!midInputLineageIds.IsNullOrEmpty())
            {
                // Intermediable output match input column.
                foreach (var midInput in midInputLineageIds)
                {
                    ProcessMidInput(midInput);
                }
            }
            else
            {
                // Path through column in intermediables component
                TryMatchNextInput(midOutput);
            }
        }

        IEnumerable<InputColumn> GetLineageIdsFromMidOutput(string lineageId)
        {
            // Builds the reference form that properties store, e.g. lineage "abc" becomes
            // "#{abc}". The doubled braces in the interpolated string produce literal braces.
            string expectedValue = $"#{{{lineageId}}}";

            foreach (var propertyName in propertyNames)
            {
                IEnumerable<InputColumn> inputColumns = FindIntermediableInputsByProperty(midInputColumns, propertyName, expectedValue);
                if (!inputColumns.IsNullOrEmpty())
                {
                    // The first property name with any hits wins, and the remaining names are not
                    // searched.
                    return inputColumns;
                }
            }

            // An empty result sends the caller to TryMatchNextInput.
            return [];
        }

        void ProcessMidInput(InputColumn midInput)
        {
            var connectedOutputs = midOutputColumns.Where(oc => oc.LineageId == midInput.LineageId);

            // When no mid output carries this input's lineage, the path has left the intermediate
            // components, so the input is compared with source outputs.
            if (!connectedOutputs.IsNullOrEmpty())
            {
                foreach (var nextMidOutput in connectedOutputs)
                {
                    ProcessMidOutput(nextMidOutput);
                }
            }
            else
            {
                // No further intermediable output, looking for match with source output columns.
                SaveMatchingColumns(midInput, sourceOutputColumns, matchingColumns, sourceInput);
            }
        }

        // next intermediate aka mid input find lineage (equivalent to output) in midInputcolumns -> currentInput = mid.Input/inputColumn
        void TryMatchNextInput(OutputColumn midOutput)
        {
            // no reference to any input (like in .jdbc query) trying SourceColumn (if exist) or external metadata column
            // external control few IFs to optimize time consuming when there is no match
            var inputLineageId = midOutput.Properties
                ?.FirstOrDefault(p => propertyNames.Any(name => p.Name.Contains(name)))
                ?.Value;

            // With no such reference the path ends here and nothing is saved.
            if (string.IsNullOrEmpty(inputLineageId))
                return;

            // Lineage ids are stored without the "#{ }" wrapper, so the reference is unwrapped
            // before comparing.
            string midOutputValueWithoutHashAndBraces = SSISHelper.RemoveHashAndBraces(inputLineageId);

            var inputMidColumns = midInputColumns.Where(ic => ic.LineageId == midOutputValueWithoutHashAndBraces);
            foreach (var midInput in inputMidColumns)
            {
                ProcessMidInput(midInput);
            }

            // no match among inputMidColumns, trying external metadata column connected with midInput
            if (inputMidColumns.IsNullOrEmpty())
            {
                var externalMetadataMidInput = FindInputLineageIdByExternalMetadataColumn(midInputColumns, midOutputValueWithoutHashAndBraces);
                foreach (var midInput in externalMetadataMidInput)
                {
                    ProcessMidInput(midInput);
                }
            }
        }
    }

    // compare midOutputColumns with sourceOutputColumn -> match
    // if currentInput has match with found sources
    internal static void SaveMatchingColumns(InputColumn input, IEnumerable<OutputColumn> sourceOutputs, MatchingColumns matches, InputColumn srcInput)
    {
        // A match requires equal LineageId. Several source outputs can match one input, and each
        // is added under srcInput.
        var connectedSrcOutputs = sourceOutputs.Where(oc => oc.LineageId == input.LineageId);

        foreach (var srcOpt in connectedSrcOutputs)
        {
            matches.AddMatch(srcInput, srcOpt);
        }
    }

    /// <summary>
    /// Get matching columns from each component output
    /// </summary>
    private IEnumerable<OutputColumn> GetColumnsFromComponentOutputForMatchingColumns(PipelineComponent component)
    {
        // Components with no outputs contribute no columns instead of failing.
        if(component?.ComponentOutput == null)
        {
            return [];
        }

        // Fills ExternalOutputName before the columns are returned, so the names are available to
        // whatever reads the matches.
        AssignExternalNames(component.ComponentOutput);

        return component
            .ComponentOutput
            .Where(output => output.OutputColumns != null && output.OutputColumns.OutputColumn != null)
            .SelectMany(output => output.OutputColumns.OutputColumn);
    }

    /// <summary>
    /// Get matching columns from each component input
    /// </summary>
    private IEnumerable<InputColumn> GetColumnsFromComponentInputForMatchingColumns(PipelineComponent component)
    {
        // Components with no inputs contribute no columns instead of failing.
        if (component?.ComponentInput == null)
        {
            return [];
        }

        AssignExternalNames(component.ComponentInput);

        return component
            .ComponentInput
            .Where(input => input.InputColumns != null && input.InputColumns.InputColumn != null)
            .SelectMany(input => input.InputColumns.InputColumn);
    }

    // external metadata - FlatFile destination contains external metadata columns. Columns containing ExternalMetadataColumnId cannot be matched with other source columns, all should be matched on existing columns that are being written to.
    public static void AssignExternalNames(List<PipelineComponentOutput> pipelineComponentOutputs)
    {
        foreach (PipelineComponentOutput output in pipelineComponentOutputs)
        {
            // Outputs lacking either column list or external metadata are left unchanged.
            if (output.OutputColumns?.OutputColumn != null)
            {
                if (output.ExternalMetadataColumns?.ExternalMetadataColumn != null)
                {
                    foreach (OutputColumn outputColumn in output.OutputColumns.OutputColumn)
                    {
                        if (outputColumn.ExternalMetadataColumnId != null)
                        {
                            // Metadata entries with a null or empty RefId are skipped. When
                            // several share a RefId, the first one wins.
                            ExternalMetadataColumn externalMetadataColumn = (from emc in output.ExternalMetadataColumns.ExternalMetadataColumn
                                                                             where emc != null && string.IsNullOrEmpty(emc.RefId) == false
                                                                             where emc.RefId == outputColumn.ExternalMetadataColumnId
                                                                             select emc)
                                                                       .FirstOrDefault();

                            // Without a matching metadata entry, the existing ExternalOutputName
                            // is kept.
                            if (externalMetadataColumn != null)
                            {
                                outputColumn.ExternalOutputName = externalMetadataColumn.Name;
                            }
                        }
                    }
                }
            }
        }
    }

    // external metadata - FlatFile destination contains external metadata columns, columns containing ExternalMetadataColumnId cannot be matched with other source columns, all should be matched on existing columns that are being written to.
    public static void AssignExternalNames(List<PipelineComponentInput> pipelineComponentInputs)
    {
        foreach (PipelineComponentInput input in pipelineComponentInputs)
        {
            if (input.InputColumns?.InputColumn != null)
            {
                if (input.ExternalMetadataColumns?.ExternalMetadataColumn != null)
                {
                    foreach (InputColumn inputColumn in input.InputColumns.InputColumn)
                    {
                        if (inputColumn.ExternalMetadataColumnId != null)
                        {
                            // Same rule as for outputs: entries with an empty RefId are skipped
                            // and the first match wins.
                            ExternalMetadataColumn externalMetadataColumn = (from emc in input.ExternalMetadataColumns.ExternalMetadataColumn
                                                                             where emc != null && string.IsNullOrEmpty(emc.RefId) == false
                                                                             where emc.RefId == inputColumn.ExternalMetadataColumnId
                                                                             select emc)
                                                                       .FirstOrDefault();

                            // Without a matching metadata entry, the existing ExternalInputName is
                            // kept.
                            if (externalMetadataColumn != null)
                            {
                                inputColumn.ExternalInputName = externalMetadataColumn.Name;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Both the property name and its value compare case-insensitively. Columns without properties
    /// never match.
    /// </summary>
    internal static IEnumerable<InputColumn> FindIntermediableInputsByProperty(IEnumerable<InputColumn> inputMidColumns, string propertyName, string expectedValue)
        => inputMidColumns.Where(imc => imc.Properties != null &&
            imc.Properties.Any(p => string.Equals(p.Name, propertyName, System.StringComparison.OrdinalIgnoreCase) &&
                                    string.Equals(p.Value, expectedValue, System.StringComparison.OrdinalIgnoreCase)));

    /// <summary>
    /// Matches on the column's RefId, not its LineageId. It is used for outputs whose reference
    /// points at an external metadata column.
    /// </summary>
    internal static IEnumerable<InputColumn> FindInputLineageIdByExternalMetadataColumn(IEnumerable<InputColumn> inputMidColumns, string lineageId)
        => inputMidColumns.Where(imc => imc.RefId == lineageId);
}
