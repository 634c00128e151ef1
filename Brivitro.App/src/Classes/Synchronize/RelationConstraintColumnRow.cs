using Brivitro.DataProcessing.Synchronize;

namespace Brivitro.App.Classes.Synchronize
{
    /// <summary>
    /// One column pair of a relation as the relation editor lists it; its edit state tells whether
    /// it was changed.
    /// </summary>
    public class RelationConstraintColumnRow : StatedObject
    {
        public RelationConstraintColumnRow()
        {
            RowState = Model.Enums.ManagingRowsEnum.ManagingRows.NoChange;
        }

        public RelationConstraintColumnRow(RelationColumnRow column)
            : this()
        {
            Column = column;
        }

        /// <summary>
        /// The column pair.
        /// </summary>
        public RelationColumnRow Column { get; set; }
    }
}
