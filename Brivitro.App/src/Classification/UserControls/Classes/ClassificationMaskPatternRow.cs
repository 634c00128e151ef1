using Brivitro.Model.Data.Classificator;
using Brivitro.Model.Enums;

namespace Brivitro.App.Classification.UserControls.Classes
{
    /// <summary>
    /// One pattern of a mask as edited on screen; Id is 0 until the pattern is saved.
    /// </summary>
    public class ClassificationMaskPatternRow : IClassificationMaskPattern
    {
        public ClassificationMaskPatternRow(ClassificationMaskRow mask)
        {
            Mask = mask;
            RowState = ManagingRowsEnum.ManagingRows.ChangedManagingRow;
        }

        public ClassificationMaskPatternRow(ClassificationMaskRow mask, ClassificationMaskPattern pattern)
        {
            Mask = mask;
            Id = pattern.Id ?? 0;
            Pattern = pattern.Mask;
            DataTypes = pattern.DataTypes;
            IsColumn = pattern.IsColumn;
            IsTitle = pattern.IsTitle;
            IsDescription = pattern.IsDescription;
            RowState = ManagingRowsEnum.ManagingRows.Unchanged;
        }

        public ClassificationMaskRow Mask { get; }

        public int Id { get; set; }

        public string Pattern { get; set; }

        public string DataTypes { get; set; }

        public bool IsColumn { get; set; }

        public bool IsTitle { get; set; }

        public bool IsDescription { get; set; }

        public ManagingRowsEnum.ManagingRows RowState { get; set; }

        int? IClassificationMaskPattern.Id { get => Id; set => Id = value ?? 0; }

        /// <summary>
        /// The mask name comes from the mask, so a renamed mask saves its patterns under the new name;
        /// a pattern without a mask keeps the name it is given.
        /// </summary>
        string IClassificationMaskPattern.MaskName { get => Mask?.MaskName ?? maskName; set => maskName = value; }

        private string maskName;

        string IClassificationMaskPattern.Mask { get => Pattern; set => Pattern = value; }
    }
}
