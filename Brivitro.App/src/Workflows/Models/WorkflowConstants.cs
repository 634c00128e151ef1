namespace Brivitro.App.Workflows.Models
{
    /// <summary>
    /// Fixed values of the workflow screens.
    /// </summary>
    public static class WorkflowConstants
    {
        /// <summary>
        /// White as a status colour string (hex RGB without "#", as statuses store colours).
        /// </summary>
        public const string ColorWhiteInHex = "FFFFFF";
    }
}
