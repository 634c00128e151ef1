namespace Brivitro.Log.Execution
{
    /// <summary>
    /// Where a logged command was run from.
    /// </summary>
    public enum Source
    {
        C_SharpManaged
    }
}
