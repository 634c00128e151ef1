/*
 * Pairs a column's GUID with the GUID of its parent object, storing both exactly as given with no
 * checks.
 */
namespace Brivitro.App.Data.Purview.PurviewImportModels { 
    internal class ColumnWithParent
    {
        public string ColumnGuid { get; set; }
        public string ParentGuid { get; set; }

        public ColumnWithParent(string columnGuid, string parentGuid) 
        {
            ColumnGuid = columnGuid;
            ParentGuid = parentGuid;
        }
    }
}
