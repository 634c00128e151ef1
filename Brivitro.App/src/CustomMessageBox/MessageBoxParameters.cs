using System.Drawing;

namespace Brivitro.CustomMessageBox
{
    /// <summary>
    /// Extra settings of a message box beyond its text, buttons and icon.
    /// </summary>
    public class MessageBoxParameters
    {
        /// <summary>
        /// Image shown in place of the standard message box icon; null keeps the standard icon.
        /// </summary>
        public Image Image { get; set; }

        /// <summary>
        /// Parameters of a message that reports a success, shown with the given image.
        /// </summary>
        public static MessageBoxParameters SuccessParameters(Image image)
        {
            return new MessageBoxParameters { Image = image };
        }
    }
}
