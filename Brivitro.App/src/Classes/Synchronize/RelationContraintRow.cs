namespace Brivitro.App.Classes.Synchronize
{
    /// <summary>
    /// A relation as the relation editor lists it; its edit state tells whether it was changed.
    /// </summary>
    public class RelationContraintRow : RelationRow
    {
        public RelationContraintRow()
        {
            RowState = Model.Enums.ManagingRowsEnum.ManagingRows.NoChange;
        }
    }
}
