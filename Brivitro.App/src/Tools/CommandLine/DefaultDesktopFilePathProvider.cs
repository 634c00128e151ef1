/*
 * Asks the user for a save path through a modal SaveFileDialog owned by the given form, returns
 * whether they confirmed it, and exposes the chosen path in Result.
 */
using System.Windows.Forms;
using Brivitro.App.Core.Tools.FilePathProvider;

namespace Brivitro.App.Tools.CommandLine
{
    public class DefaultDesktopFilePathProvider : IFilePathProvider
    {
        private readonly Form owner;
        public string Result { get; private set; }

        public DefaultDesktopFilePathProvider(Form owner)
        {
            this.owner = owner;
        }

        public bool GetFilePath(string initialFileName = null, string filesFilter = null)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog()
            {
                FileName = initialFileName,
                Filter = filesFilter,
            };
            if (saveFileDialog.ShowDialog(owner) == DialogResult.OK)
            {
                Result = saveFileDialog.FileName;
				return true;
            }
			else
			{
				// Result is not cleared here, so after a cancel it still holds any earlier path;
				// read it only after a true return.
				return false;
			}
        }
    }
}
