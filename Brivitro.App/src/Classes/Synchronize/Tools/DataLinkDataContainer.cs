using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.Classes.Synchronize.Tools
{
    /// <summary>
    /// The terms linked to an object, and which of them were added or removed since the links were
    /// read (see <see cref="SetUnchanged"/>).
    /// </summary>
    public class DataLinkDataContainer
    {
        private List<int> savedTermsIds = new List<int>();

        public List<DataLinkData> Data { get; set; } = new List<DataLinkData>();

        /// <summary>
        /// Terms linked now that were not linked when the links were read.
        /// </summary>
        public IEnumerable<int> LinkedTermsAdded => CurrentTermsIds.Except(savedTermsIds);

        /// <summary>
        /// Terms linked when the links were read that are not linked now.
        /// </summary>
        public IEnumerable<int> LinkedTermsDeleted => savedTermsIds.Except(CurrentTermsIds);

        private IEnumerable<int> CurrentTermsIds => (Data ?? new List<DataLinkData>()).Select(x => x.TermId).Distinct();

        /// <summary>
        /// Takes the current links as the read (saved) state.
        /// </summary>
        public void SetUnchanged()
        {
            savedTermsIds = CurrentTermsIds.ToList();
        }
    }
}
