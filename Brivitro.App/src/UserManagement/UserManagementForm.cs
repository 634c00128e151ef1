using Brivitro.App.Forms.Helpers;
using Brivitro.App.Tools;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.UserManagement.Tools;
using Brivitro.CustomControls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Microsoft.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Brivitro.App.UserManagement
{
    /// <summary>
    /// The repository's users (the Users button): the users of the repository database and the
    /// logins of its licence records, each marked by where it stands. Only a sysadmin, the database
    /// owner or a member of the admins role may open it.
    /// </summary>
    public class UserManagementForm : BaseXtraForm
    {
        private const string DatabaseUsersQuery = "SELECT name FROM sys.database_principals WHERE type IN ('S', 'U', 'G') AND principal_id > 4";

        /// <summary>One user: its login, whether the repository database knows it and whether it holds a licence record.</summary>
        public class UserRow
        {
            public string Login { get; set; }
            public bool IsLoginExists { get; set; }
            public bool IsInLicenses { get; set; }
        }

        public UserManagementForm(List<UserRow> users)
        {
            var gridView = new GridView();
            var gridControl = new GridControl { Name = "usersGridControl", Dock = DockStyle.Fill, MainView = gridView };
            var loginColumn = gridView.Columns.AddVisible(nameof(UserRow.Login), "Login");
            gridView.OptionsBehavior.Editable = false;
            gridView.CustomRowCellEdit += (s, e) =>
            {
                if (e.Column == loginColumn && gridView.GetRow(e.RowHandle) is UserRow user)
                {
                    e.RepositoryItem = RepositoryItemsWithIcons.GetUserManagementEditor(user.IsLoginExists, user.IsInLicenses);
                }
            };
            gridControl.DataSource = users;
            Controls.Add(gridControl);
            ClientSize = new Size(420, 360);
            StartPosition = FormStartPosition.CenterParent;
            Name = "UserManagementForm";
            Text = "Users";
        }

        /// <summary>
        /// Checks the signed-in user's permissions on the repository and shows its users; a repository
        /// that cannot be reached is reported.
        /// </summary>
        public static void Open(IWin32Window owner)
        {
            try
            {
                string connectionString = StaticData.BrivitroConnectionDetails?.BrivitroConnectionString;
                var permissions = new DbUserPermissions(connectionString, LastConnectionInfo.LoginInfo?.BrivitroRealLogin);
                if (!permissions.CanLogin)
                {
                    MessageBox.Show(owner, "Only a sysadmin, the repository database's owner or a member of its admins role can manage users.",
                        "Users", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                using (var form = new UserManagementForm(ReadUsers(connectionString)))
                {
                    form.ShowDialog(owner);
                }
            }
            catch (Exception exception)
            {
                GeneralExceptionHandling.Handle(exception, owner);
            }
        }

        private static List<UserRow> ReadUsers(string connectionString)
        {
            var databaseUsers = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            using (var connection = new SqlConnection(connectionString))
            using (var command = new SqlCommand(DatabaseUsersQuery, connection))
            {
                connection.Open();
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        databaseUsers.Add(reader.GetString(0));
                    }
                }
            }

            var licenseLogins = new HashSet<string>(StaticData.UnitOfWork.License.GetAll().Select(x => x.Login).Where(x => !string.IsNullOrEmpty(x)),
                StringComparer.OrdinalIgnoreCase);
            return databaseUsers.Union(licenseLogins, StringComparer.OrdinalIgnoreCase).OrderBy(x => x)
                .Select(x => new UserRow { Login = x, IsLoginExists = databaseUsers.Contains(x), IsInLicenses = licenseLogins.Contains(x) })
                .ToList();
        }
    }
}
