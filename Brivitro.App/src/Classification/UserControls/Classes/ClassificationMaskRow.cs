using Brivitro.Model.Data.Classificator;
using Brivitro.Model.Enums;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.Classification.UserControls.Classes
{
    /// <summary>
    /// A classification mask as edited on screen: its patterns and the classificators it is used in.
    /// </summary>
    public class ClassificationMaskRow
    {
        public string MaskName { get; set; }

        /// <summary>
        /// ChangedManagingRow for a new mask, EditedManagingRow or DeletedManagingRow for a stored one.
        /// </summary>
        public ManagingRowsEnum.ManagingRows RowState { get; set; } = ManagingRowsEnum.ManagingRows.Unchanged;

        public List<ClassificationMaskPatternRow> Patterns { get; set; } = new List<ClassificationMaskPatternRow>();

        public List<ClassificationMaskPresenceRow> PresenceInClassificators { get; private set; } = new List<ClassificationMaskPresenceRow>();

        /// <summary>
        /// One presence row per classificator, none present. The classificator given by
        /// classificatorId (the one the mask is opened from) is ticked as a change.
        /// </summary>
        public void SetClassificatorsInPresence(IEnumerable<ClassificatorModel> classificators, int? classificatorId = null)
        {
            PresenceInClassificators = (classificators ?? Enumerable.Empty<ClassificatorModel>())
                .Select(x => new ClassificationMaskPresenceRow(this, x))
                .ToList();
            if (classificatorId.HasValue)
            {
                foreach (ClassificationMaskPresenceRow presence in PresenceInClassificators.Where(x => x.Classificator?.Id == classificatorId))
                {
                    presence.IsPresent = true;
                    presence.IsChanged = true;
                }
            }
        }
    }
}
