using Brivitro.Model.Enums;

namespace Brivitro.DataProcessing.Synchronize
{
    /// <summary>
    /// Gives an object a settable row state from the ManagingRows enumeration.
    /// </summary>
    public interface IStatedObject
    {
        ManagingRowsEnum.ManagingRows RowState { get; set; }
    }
}
