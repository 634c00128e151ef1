namespace Brivitro.Log.Execution
{
    /// <summary>
    /// How a logged command was run.
    /// </summary>
    public enum QueryType
    {
        ExecuteReader
    }
}
