using Brivitro.App.LoginFormTools.Tools.Enums;
using System.Windows.Forms;

namespace Brivitro.App.LoginFormTools.UserControls.Base
{
    /// <summary>
    /// One page of the sign-in window, known by its page key.
    /// </summary>
    public class BasePageUserControl : UserControl
    {
        public LoginFormPageEnum.LoginFormPage PageKey { get; }

        public BasePageUserControl(LoginFormPageEnum.LoginFormPage pageKey)
        {
            PageKey = pageKey;
            Name = pageKey + "Page";
            Dock = DockStyle.Fill;
        }
    }
}
