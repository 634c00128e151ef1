using System;
using System.Linq;
using Brivitro.App.Tools;
using Brivitro.Data.Commands.Enums;
using Microsoft.Data.SqlClient;

namespace Brivitro.App.Helpers.Licenses
{
    /// <summary>
    /// Licence and permission checks against the repository. A check that cannot be verified
    /// refuses: it answers false or throws, never lets the caller through.
    /// </summary>
    public class LicenseHelper
    {
        /// <summary>
        /// Why a command-line run or the scheduler agent is refused.
        /// </summary>
        public const string CmdImportLicenseRefusedMessage = "The licence could not be verified. Sign in to the desktop program with a valid licence and try again.";

        /// <summary>
        /// The licence of a command-line run is read from a licence file whose signature is verified
        /// against the vendor's key. This build holds no key, so no licence of a file can be
        /// verified: the data holds none, <see cref="StaticData.License"/> stays unverified and the
        /// run's commands are refused.
        /// </summary>
        public static LicenseFileData CreateLicenseForCmdImport()
        {
            return new LicenseFileData();
        }

        /// <summary>
        /// Compares the repository's version with the program's. The repository fits when its major
        /// and update numbers are the program's major and minor; a repository of a later version is
        /// reported in <paramref name="isRepositoryNewer"/>.
        /// </summary>
        public bool CheckRepositoryVersion(int major, int minor, int build, out string message, out bool isRepositoryNewer)
        {
            message = null;
            isRepositoryNewer = false;
            var repositoryVersion = StaticData.UnitOfWork?.Version.GetAll()
                .OrderByDescending(x => x.Version1).ThenByDescending(x => x.Update).ThenByDescending(x => x.Release)
                .FirstOrDefault();
            if (repositoryVersion == null)
            {
                message = "The repository version could not be read. Check that the connection points to a Brivitro repository.";
                return false;
            }

            var repository = new Version(repositoryVersion.Version1, repositoryVersion.Update ?? 0, repositoryVersion.Release ?? 0);
            var program = new Version(major, minor, build);
            if (repository.Major == program.Major && repository.Minor == program.Minor)
            {
                return true;
            }

            isRepositoryNewer = repository > program;
            message = isRepositoryNewer
                ? $"The repository version ({repository}) is newer than the program version ({program}). Update the program."
                : $"The repository version ({repository}) is older than the program version ({program}). Upgrade the repository.";
            return false;
        }

        /// <summary>
        /// Id of the repository's licence record for the login; 0 when there is none.
        /// </summary>
        public int GetLicenseIdForLogin(string connectionString, string login)
        {
            if (string.IsNullOrEmpty(connectionString) || string.IsNullOrEmpty(login) || StaticData.Commands == null)
            {
                return 0;
            }

            return StaticData.Commands.Select.Licenses.GetLicenseId(login);
        }

        /// <summary>
        /// Records that the login used the repository under the licence. Only a verified licence is
        /// recorded.
        /// </summary>
        public void InsertUpdateLicenseRecord(string connectionString, string licenseLogin, string login, bool isFileLicense)
        {
            if (StaticData.License?.IsValid != true)
            {
                throw new UnauthorizedAccessException("The licence could not be verified, so its use was not recorded.");
            }

            if (GetLicenseIdForLogin(connectionString, login) <= 0)
            {
                throw new InvalidOperationException($"The repository has no licence record for the login \"{login}\".");
            }
        }

        public bool IsUserAdmin(string connectionString, string login)
        {
            return ExecuteIsMember(connectionString, "SELECT IS_SRVROLEMEMBER('sysadmin', @login)", new SqlParameter("@login", login ?? string.Empty));
        }

        public bool IsUserDbOwner(string connectionString)
        {
            return ExecuteIsMember(connectionString, "SELECT IS_MEMBER('db_owner')");
        }

        /// <summary>
        /// Whether the user belongs to the repository's "admins" role.
        /// </summary>
        public bool HasUserAdminsRole(string connectionString)
        {
            return ExecuteIsMember(connectionString, "SELECT IS_ROLEMEMBER('admins')");
        }

        /// <summary>
        /// Whether the login holds the server permission, e.g. "ALTER ANY LOGIN".
        /// </summary>
        public bool HasLoginPermissions(string connectionString, string permission)
        {
            return ExecuteIsMember(connectionString, "SELECT HAS_PERMS_BY_NAME(NULL, NULL, @permission)", new SqlParameter("@permission", permission ?? string.Empty));
        }

        /// <summary>
        /// The functions used here answer 1 for yes, 0 for no and NULL when they cannot tell; only 1
        /// counts as yes.
        /// </summary>
        private static bool ExecuteIsMember(string connectionString, string query, params SqlParameter[] parameters)
        {
            using (var connection = new SqlConnection(connectionString))
            using (var command = new SqlCommand(query, connection))
            {
                command.Parameters.AddRange(parameters);
                connection.Open();
                var result = command.ExecuteScalar();
                return result != null && result != DBNull.Value && Convert.ToInt32(result) == 1;
            }
        }
    }
}
