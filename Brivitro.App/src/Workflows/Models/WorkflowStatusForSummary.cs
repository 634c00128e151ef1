using System.Diagnostics.CodeAnalysis;
using DevExpress.Utils.Svg;

namespace Brivitro.App.Workflows.Models;

/// <summary>
/// Wrapper for workflows statuses
/// </summary>
[SuppressMessage("Minor Bug", "RCS1169:Make field read-only.", Justification = "Binding")]
internal class WorkflowStatusForSummary
{
    private readonly WorkflowStatusObject status;

    /// <summary>
    /// Gets the svg image
    /// </summary>
    public SvgImage Image { get; }
    
    #region Properties
    
    /// <summary>
    /// Workflow status ID
    /// </summary>
    public int WorkflowStatusId => status.WorkflowStatusId;
    /// <summary>
    /// Gets the name of the status
    /// </summary>
    public string DisplayName => string.Format("<image={0}> {1}", status.CurrentColorString, status);
    /// <summary>
    /// The plain name, without the image tag used by DisplayName.
    /// </summary>
    public string Name => status.ToString();

    #endregion

    /// <summary>
    /// Creates an instance of <see cref="WorkflowStatusForSummary"/>
    /// </summary>
    /// <param name="workflowStatusObject"></param>
    /// <param name="svgImage"></param>
    public WorkflowStatusForSummary(WorkflowStatusObject workflowStatusObject, SvgImage svgImage)
    {
        status = workflowStatusObject;
        Image = svgImage;
    }
}
