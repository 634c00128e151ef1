namespace Brivitro.App.DataProfiling.Interfaces
{
    /// <summary>
    /// Internal to this assembly. Distribution and values blocking each use a custom field title
    /// and value pair. Only distribution has its own disabled flag, and the tooltip is read-only.
    /// </summary>
    internal interface IDisabledByClassification
    {
        /// <summary>
        /// Is profiling disabled by value of custom field
        /// </summary>
        bool DistributionProfilingIsDisabledByClassification { get; set; }

        /// <summary>
        /// Name of custom field that blocks the distribution part of profiling
        /// </summary>
        string DistributionProfilingBlockingCustomFieldTitle { get; set; }

        /// <summary>
        /// Custom field's value that blocks the distribution part of profiling
        /// </summary>
        string DistributionProfilingBlockingCustomFieldValue { get; set; }

        /// <summary>
        /// Name of custom field that blocks the values part of profiling
        /// </summary>
        string ValuesProfilingBlockingCustomFieldTitle { get; set; }

        /// <summary>
        /// Custom field's value that blocks the values part of profiling
        /// </summary>
        string ValuesProfilingBlockingCustomFieldValue { get; set; }

        /// <summary>
        /// Tooltip message explaining that profiling is disabled by classification
        /// </summary>
        string ProfilingDisabledClassificationToolTipMessage { get; }
    }
}
