/*
 * Binds three SSH authentication modes, password, key and key with passphrase, to a DevExpress
 * LookUpEdit, rebuilding the table on every call. Here the stored-string column is named id, not
 * type, so any ValueMember set for this edit has to match that name.
 */
using DevExpress.XtraEditors;
using Brivitro.Shared.Enums;
using System.Data;

namespace Brivitro.App.Data.StaticData
{
    public static class SSHAuthMode
    {
        public static void SetSSHAuthMode(LookUpEdit sshAuthModeLookUpEdit)
        {
            var DataSource = new DataTable();
            DataSource.Columns.Add("id", typeof(string));
            DataSource.Columns.Add("name", typeof(string));
            DataSource.Rows.Add(SSHAuthModeEnum.TypeToString(SSHAuthModeEnum.SSHAuthMode.Password), SSHAuthModeEnum.TypeToStringForDisplay(SSHAuthModeEnum.SSHAuthMode.Password));
            DataSource.Rows.Add(SSHAuthModeEnum.TypeToString(SSHAuthModeEnum.SSHAuthMode.Key), SSHAuthModeEnum.TypeToStringForDisplay(SSHAuthModeEnum.SSHAuthMode.Key));
            DataSource.Rows.Add(SSHAuthModeEnum.TypeToString(SSHAuthModeEnum.SSHAuthMode.KeyWithPassphrase), SSHAuthModeEnum.TypeToStringForDisplay(SSHAuthModeEnum.SSHAuthMode.KeyWithPassphrase));
            // A null edit throws here, on the first property access.
            sshAuthModeLookUpEdit.Properties.DataSource = DataSource;
            // Three rows, so all modes show without scrolling.
            sshAuthModeLookUpEdit.Properties.DropDownRows = DataSource.Rows.Count;
        }
    }
}
