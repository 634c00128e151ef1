using System;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Brivitro.CustomMessageBox
{
    /// <summary>
    /// The program's message box. Messages may carry light markup (&lt;b&gt;, &lt;i&gt;, &lt;br&gt;);
    /// line breaks are kept and the other tags are taken out, since the system message box shows
    /// plain text. Details, when given, follow the message after an empty line.
    /// </summary>
    public static class CustomMessageBoxForm
    {
        public static DialogResult Show(string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon,
            string details = null, int numberOfSelectedButton = 1, Form owner = null)
        {
            var text = ToPlainText(message);
            if (!string.IsNullOrEmpty(details))
            {
                text += Environment.NewLine + Environment.NewLine + ToPlainText(details);
            }

            var defaultButton = numberOfSelectedButton switch
            {
                2 => MessageBoxDefaultButton.Button2,
                3 => MessageBoxDefaultButton.Button3,
                _ => MessageBoxDefaultButton.Button1
            };

            return owner != null
                ? MessageBox.Show(owner, text, title, buttons, icon, defaultButton)
                : MessageBox.Show(text, title, buttons, icon, defaultButton);
        }

        /// <summary>
        /// The text of a message without its markup.
        /// </summary>
        public static string ToPlainText(string message)
        {
            if (string.IsNullOrEmpty(message))
            {
                return message ?? string.Empty;
            }

            var text = Regex.Replace(message, @"<br\s*/?>", Environment.NewLine, RegexOptions.IgnoreCase);
            text = Regex.Replace(text, "<[^>]+>", string.Empty);
            return WebUtility.HtmlDecode(text);
        }
    }
}
