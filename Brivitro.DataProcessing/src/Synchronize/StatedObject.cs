/*
 * Abstract base that supplies a plain settable RowState to satisfy IStatedObject.
 */
using Brivitro.Model.Enums;

namespace Brivitro.DataProcessing.Synchronize
{
    public abstract class StatedObject : IStatedObject
    {
        public ManagingRowsEnum.ManagingRows RowState { get; set; }
    }
}
