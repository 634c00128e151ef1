namespace Brivitro.App.LoginFormTools.Tools.Enums
{
    /// <summary>
    /// The enum is nested, so it is referred to as ActionResultEnum.ActionResult.
    /// </summary>
    public static class ActionResultEnum
    {
        /// <summary>
        /// How an operation the user started ended.
        /// </summary>
        public enum ActionResult
        {
            /// <summary>
            /// First, so it is 0 and the value of a result nobody set.
            /// </summary>
            OperationCompletedSuccessfully,
            OperationCompletedWithErrors,
            OperationCompletedNotSuccessfully,
            Cancel
        }
    }
}
