using System;
using System.IO;
using System.Windows.Forms;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.Model.Enums;

namespace Brivitro.App.Documentation
{
    /// <summary>
    /// Where the documentation templates that ship with the program are.
    /// </summary>
    public static class DocTemplateFile
    {
        /// <summary>
        /// The folder of the bundled templates of a format: Templates/{FORMAT} beside the program.
        /// When it is missing the user is told (no bundled templates can be offered) and the path
        /// is returned all the same.
        /// </summary>
        public static string GetTemplatesPath(DocFormatEnum.DocFormat docFormat, Form owner = null)
        {
            var path = Path.Combine(AppContext.BaseDirectory, "Templates", DocFormatEnum.TypeToString(docFormat));
            if (!Directory.Exists(path))
            {
                GeneralMessageBoxesHandling.Show($"The folder of the templates that come with the program was not found: {path}",
                    "Templates not found", MessageBoxIcon.Warning, owner);
            }
            return path;
        }
    }
}
