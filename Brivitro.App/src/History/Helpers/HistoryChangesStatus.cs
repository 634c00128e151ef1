/*
 * Holds three independent change flags (title, description and CF), all false by default, and
 * derives whether at least one or all three are set.
 */
namespace Brivitro.App.History.Helpers
{
    public class HistoryChangesStatus
    {
        public bool IsTitleChanged { get; set; } = false;
        public bool IsDescriptionChanged { get; set; } = false;
        public bool IsCFChanged { get; set; } = false;

        public bool IsAnythingChanged { get { return IsCFChanged || IsTitleChanged || IsDescriptionChanged; } }
        public bool IsAllChanged { get { return IsCFChanged && IsTitleChanged && IsDescriptionChanged; } }
    }
}
