/*
 * Builds a fixed two-row table of SQL Server authentication choices, keeps it in a shared static
 * field, binds it to a DevExpress LookUpEdit and reads the user's choice back.
 * CreateAuthenticationDataSource must run before SetAuthenticationDataSource, or the field is
 * still null and reading its row count throws. The checks either test the numeric id 1 taken from
 * an edit value or compare an enum value, and the string overload converts through StringToType
 * first.
 */
using DevExpress.XtraEditors;
using System;
using System.Data;

namespace Brivitro.App.Data.StaticData
{
    public static class AuthenticationSSRS
    {
        /// <summary>
        /// One table shared by every caller, filled by CreateAuthenticationDataSource and reused by
        /// each bind.
        /// </summary>
        public static DataTable authenticationDataSource;
        static DataTable GetBaseAuthDataTabel()
        {
            var DataSource = new DataTable();
            DataSource.Columns.Add("id", typeof(Int32));
            DataSource.Columns.Add("type", typeof(String));
            // IsWindowsAuthentication and GetIndex compare against these ids, so 1 has to stay the
            // Windows row.
            DataSource.Rows.Add(1, "Windows Authentication");
            DataSource.Rows.Add(2, "Standard Authentication");
            return DataSource;
        }

        public static void CreateAuthenticationDataSource()
        {
            authenticationDataSource = GetBaseAuthDataTabel();
        }

        public static void SetAuthenticationDataSource(LookUpEdit authenticationSqlServerLookUpEdit)
        {
            authenticationSqlServerLookUpEdit.Properties.DataSource = authenticationDataSource;
            // The drop-down is sized to the row count, here 2, so both choices show without
            // scrolling.
            authenticationSqlServerLookUpEdit.Properties.DropDownRows = authenticationDataSource.Rows.Count;
        }

        public static bool IsWindowsAuthentication(LookUpEdit authenticationSqlServerLookUpEdit)
        {
            // A null edit value gives false rather than reaching Convert.ToInt32, which would
            // yield 0; an id of 2 also gives false.
            return authenticationSqlServerLookUpEdit.EditValue != null && Convert.ToInt32(authenticationSqlServerLookUpEdit.EditValue) == 1;
        }

        public static bool IsWindowsAuthentication(Brivitro.Shared.Enums.AuthenticationType.AuthenticationTypeEnum type)
        {
            return type == Shared.Enums.AuthenticationType.AuthenticationTypeEnum.Windows;
        }

        public static bool IsWindowsAuthentication(string authenticationType)
        {
            return IsWindowsAuthentication(Shared.Enums.AuthenticationType.StringToType(authenticationType));
        }

        public static int GetIndex(LookUpEdit authenticationSqlServerLookUpEdit)
        {
            // No null check here, so a null edit value comes back as 0, which is not one of the
            // row ids.
            return Convert.ToInt32(authenticationSqlServerLookUpEdit.EditValue);
        }
    }
}
