/*
 * Binds two SSH certificate modes, password and SSH certificate, to a DevExpress LookUpEdit, using
 * the same id and name columns as SSHAuthMode. Whatever edit is passed as sshAuthModeLookUpEdit
 * receives these two rows.
 */
using DevExpress.XtraEditors;
using Brivitro.Shared.Enums;
using System.Data;

namespace Brivitro.App.Data.StaticData
{
    public static class SSHCertMode
    {
        public static void SetSSHCertMode(LookUpEdit sshAuthModeLookUpEdit)
        {
            var DataSource = new DataTable();
            DataSource.Columns.Add("id", typeof(string));
            DataSource.Columns.Add("name", typeof(string));
            // id receives the stored string from SSHCertModeEnum.TypeToString, and name receives
            // its display text.
            DataSource.Rows.Add(SSHCertModeEnum.TypeToString(SSHCertModeEnum.SSHCertMode.Password), SSHCertModeEnum.TypeToStringForDisplay(SSHCertModeEnum.SSHCertMode.Password));
            DataSource.Rows.Add(SSHCertModeEnum.TypeToString(SSHCertModeEnum.SSHCertMode.SSHCert), SSHCertModeEnum.TypeToStringForDisplay(SSHCertModeEnum.SSHCertMode.SSHCert));
            sshAuthModeLookUpEdit.Properties.DataSource = DataSource;
            // Two rows give a drop-down height of 2.
            sshAuthModeLookUpEdit.Properties.DropDownRows = DataSource.Rows.Count;
        }
    }
}
