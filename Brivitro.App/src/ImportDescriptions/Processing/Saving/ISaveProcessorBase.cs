/*
 * Runs saving for a database id under a Windows Forms owner and returns a bool.
 */
using System.Windows.Forms;

namespace Brivitro.App.ImportDescriptions.Processing.Saving
{
    public interface ISaveProcessorBase
    {
        bool ProcessSaving(int databaseId, Form owner);
    }
}
