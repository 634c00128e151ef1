/*
 * Pairs a name with a bitmap, both set once by the constructor.
 */
namespace Brivitro.App.UserControls.MetadataEditorUserControlFeatures
{
    public class ImageDefinition
    {
        public string Name { get; set; }
        public System.Drawing.Bitmap Image { get; set; }

        public ImageDefinition(string name, System.Drawing.Bitmap image)
        {
            Name = name;
            Image = image;
        }
    }
}
