namespace Brivitro.Model.Data.Classificator
{
    /// <summary>
    /// Which profiling a classification can switch off for a column: the values list or the
    /// distribution.
    /// </summary>
    public enum ProfilingDisabledType
    {
        Distribution,
        Values,
        ProfilingDistributionDisabled = Distribution,
        ProfilingValuesDisabled = Values
    }
}
