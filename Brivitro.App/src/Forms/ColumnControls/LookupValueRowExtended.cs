using Brivitro.Model.Enums;

namespace Brivitro.App.Forms.ColumnControls
{
    /// <summary>
    /// The review states of a lookup value as stored with the value (one character each), the
    /// same characters a lookup value row reports as its ValueStatus.
    /// </summary>
    public static class LookupValueRowExtended
    {
        public const char ApprovedValueStatus = (char)LookupValueStatusEnum.LookupValueStatus.Approved;
        public const char RejectedValueStatus = (char)LookupValueStatusEnum.LookupValueStatus.Rejected;
        public const char ForReviewValueStatus = (char)LookupValueStatusEnum.LookupValueStatus.ForReview;
    }
}
