using System.Collections.Generic;

namespace Brivitro.Tracking.Interfaces
{
    /// <summary>
    /// Builds the name/value pairs sent with one usage event.
    /// </summary>
    public interface ITrackingParametersBuilder
    {
        Dictionary<string, string> Build();
    }
}
