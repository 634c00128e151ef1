using System.Collections.Generic;
using System.Drawing;
using Brivitro.ConfigurationFileHelperLibrary;

namespace Brivitro.Shared.RecentProjectsLibrary
{
    /// <summary>
    /// The repositories the user opened before, as the program records them: the login information
    /// file of the program's major version (see <see cref="ConfigurationFileHelper.GetConfPath"/>),
    /// which keeps the server and database of the last sign-in.
    /// </summary>
    /// <remarks>
    /// Kept in the desktop program rather than in Brivitro.Shared because it takes a colour of the
    /// program's own System.Drawing.
    /// </remarks>
    public static class RecentProjectsHelper
    {
        /// <summary>
        /// The recent repositories, newest first; empty when nothing was recorded for the version.
        /// </summary>
        /// <param name="majorVersion">The program's major version, which names the file read.</param>
        /// <param name="selectionForeColor">The colour the list shows selected entries in; the entries
        /// themselves carry no colour, so it does not change what is returned.</param>
        public static List<RecentProject> GetList(int majorVersion, Color selectionForeColor)
        {
            var result = new List<RecentProject>();
            var loginInfo = new LoginInfo(ConfigurationFileHelper.GetConfPath(majorVersion));
            if (!string.IsNullOrEmpty(loginInfo.BrivitroHost))
            {
                result.Add(new RecentProject
                {
                    Type = RepositoryType.Server,
                    Server = loginInfo.BrivitroHost,
                    Database = loginInfo.BrivitroDatabase
                });
            }

            return result;
        }
    }
}
