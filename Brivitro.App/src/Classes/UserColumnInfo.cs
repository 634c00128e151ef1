namespace Brivitro.App.Classes
{
    /// <summary>
    /// One column of a saved grid layout, found again by its field name.
    /// </summary>
    public class UserColumnInfo
    {
        public string FieldName { get; set; }

        public bool Visible { get; set; }

        public int VisibleIndex { get; set; }

        public int Width { get; set; }
    }
}
