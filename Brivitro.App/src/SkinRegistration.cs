/*
 * Registers the assembly holding the customized DevExpress skins with the default skin manager
 * when this component is constructed.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Skins;

namespace Brivitro.App
{
    /// <summary>
    /// custom skin registration.
    /// </summary>
    public class SkinRegistration : Component
    {
        public SkinRegistration()
        {
            SkinManager.Default.RegisterAssembly(typeof(DevExpress.UserSkins.Customized).Assembly);
        }
    }
}
