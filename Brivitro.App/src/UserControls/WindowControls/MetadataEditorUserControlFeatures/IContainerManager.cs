/*
 * Declares one container-adding entry point returning a nullable int. Only containerSupport is
 * required; the data, editor flag and owner are optional.
 */
using Brivitro.Data.Base.Interfaces.Manipulation.Containers;
using System.Windows.Forms;

namespace Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures
{
    public interface IContainerManager
    {
        int? StartAddingNewContainer(IContainerSupport containerSupport, IContainerData containerData = null, bool openNameEditor = true, Form owner = null);
    }
}
