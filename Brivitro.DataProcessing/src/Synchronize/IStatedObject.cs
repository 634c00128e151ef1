/*
 * Gives objects a ManagingRows state; IsChanged reports true for any state other than Untouched.
 */
using Brivitro.Model.Enums;

namespace Brivitro.DataProcessing.Synchronize
{
    public interface IStatedObject
    {
        ManagingRowsEnum.ManagingRows RowState { get; set; }
    }

    public static class IStatedObjectExtensions
    {
        public static bool IsChanged(this IStatedObject statedObject)
        {
            return statedObject.RowState != ManagingRowsEnum.ManagingRows.Untouched;
        }
        public static void SetUpdatedIfNotAdded(this IStatedObject statedObject)
        {
            // An Added row keeps that state through later edits; every other state becomes
            // Updated.
            if (statedObject.RowState == ManagingRowsEnum.ManagingRows.Added)
                return;

            statedObject.RowState = ManagingRowsEnum.ManagingRows.Updated;
        }
    }
}
