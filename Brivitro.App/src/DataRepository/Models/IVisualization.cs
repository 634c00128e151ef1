using Brivitro.App.DataRepository.Models.Base;

namespace Brivitro.App.DataRepository.Models
{
    /// <summary>
    /// An exported visualization, with the columns, parameters and links of a report-like object.
    /// </summary>
    public interface IVisualization : IReportLikeObject
    {
    }
}
