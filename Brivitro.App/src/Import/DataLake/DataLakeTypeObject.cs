using System.Drawing;

namespace Brivitro.App.Import.DataLake
{
    /// <summary>
    /// A data lake format as a list item: its value, display name and image.
    /// </summary>
    public class DataLakeTypeObject
    {
        public DataLakeTypeEnum.DataLakeType Value { get; }
        public string DisplayName { get; }
        public Image Image => DataLakeHelper.GetImage(Value);

        public DataLakeTypeObject(DataLakeTypeEnum.DataLakeType value)
        {
            Value = value;
            DisplayName = DataLakeTypeEnum.GetDisplayName(value);
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
