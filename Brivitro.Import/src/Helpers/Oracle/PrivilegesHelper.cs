using Brivitro.Import.Tools.SqlCommands;
using Oracle.ManagedDataAccess.Client;

namespace Brivitro.Import.Helpers.Oracle
{
    /// <summary>
    /// Chooses between the DBA_ and ALL_ catalog views for the connected user: a user who may read
    /// the DBA_ view sees every schema, any other user reads the ALL_ view (objects the user can
    /// access).
    /// </summary>
    public class PrivilegesHelper
    {
        private readonly OracleConnection connection;

        public PrivilegesHelper(OracleConnection connection)
        {
            this.connection = connection;
        }

        /// <summary>
        /// Returns the view name for the given catalog view suffix, for example DBA_CONSTRAINTS or
        /// ALL_CONSTRAINTS for "CONSTRAINTS".
        /// </summary>
        public string GetName(string viewName)
        {
            var dbaViewName = "DBA_" + viewName;
            return CanSelectFrom(dbaViewName) ? dbaViewName : "ALL_" + viewName;
        }

        private bool CanSelectFrom(string viewName)
        {
            try
            {
                // The view name is one of the fixed catalog view names, never user input.
                using (var command = CommandsWithTimeout.Oracle($"SELECT 1 FROM {viewName} WHERE ROWNUM = 1", connection))
                {
                    command.ExecuteScalar();
                }
                return true;
            }
            catch (OracleException)
            {
                return false;
            }
        }
    }
}
