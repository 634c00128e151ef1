using Brivitro.Model.Data.Classificator;

namespace Brivitro.App.Classification.UserControls.Classes
{
    /// <summary>
    /// Whether a mask is used in one classificator. IsChanged marks the rows the user ticked or
    /// unticked, which are the only ones saved.
    /// </summary>
    public class ClassificationMaskPresenceRow
    {
        public ClassificationMaskPresenceRow(ClassificationMaskRow mask, ClassificatorModel classificator)
        {
            Mask = mask;
            Classificator = classificator;
        }

        public ClassificationMaskRow Mask { get; }

        public ClassificatorModel Classificator { get; }

        public int ClassificatorId => Classificator?.Id ?? 0;

        public string MaskName => Mask?.MaskName;

        public bool IsPresent { get; set; }

        public bool IsChanged { get; set; }

        public ClassificationRule ToClassificationRule()
        {
            return new ClassificationRule { ClassificatorId = ClassificatorId, MaskName = MaskName };
        }
    }
}
