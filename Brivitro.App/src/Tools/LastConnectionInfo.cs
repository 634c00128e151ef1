using Brivitro.ConfigurationFileHelperLibrary;

namespace Brivitro.App.Tools
{
    /// <summary>
    /// The login information of the repository connection last signed in to.
    /// </summary>
    public static class LastConnectionInfo
    {
        public static LoginInfo LoginInfo { get; set; }
    }
}
