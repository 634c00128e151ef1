/*
 * Queries StaticData.LicenseHelper once, in the constructor, for a login's database rights and
 * exposes them as fixed flags: logging in and editing the license need sysadmin, db owner or the
 * admins role, while adding users and editing logins need ALTER ANY LOGIN.
 */
using StaticData = Brivitro.App.StaticData;

namespace Brivitro.App.UserManagement.Tools
{
    public class DbUserPermissions
    {
        private readonly bool isSysAdmin;
        private readonly bool isDbOwner;
        private readonly bool isAdmins;
        private readonly bool canAlterAnyLogin;

        public bool CanLogin => isSysAdmin || isDbOwner || isAdmins;

        // ALTER ANY LOGIN - login creation
        public bool CanAddUser => canAlterAnyLogin;

        // add role, edit role, change password
        public bool CanEditLogin => canAlterAnyLogin;

        public DbUserPermissions(string connectionString, string login)
        {
            //Checking users and user permissions
            isSysAdmin = StaticData.LicenseHelper.IsUserAdmin(connectionString, login);
            // Unlike the sysadmin check, this and the next two checks take only the connection
            // string, not the login.
            isDbOwner = StaticData.LicenseHelper.IsUserDbOwner(connectionString);
            isAdmins = StaticData.LicenseHelper.HasUserAdminsRole(connectionString);
            canAlterAnyLogin = StaticData.LicenseHelper.HasLoginPermissions(connectionString, "ALTER ANY LOGIN");
        }

        public bool CanEditLicense => isSysAdmin || isDbOwner || isAdmins;
    }
}
