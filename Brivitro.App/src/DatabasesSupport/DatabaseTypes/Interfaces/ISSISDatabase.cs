/*
 * Browses SSIS: lists the folders of a database and the projects within a folder, and checks
 * whether SSIS is installed and whether SQL Server authentication is supported for a given
 * project.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes.Interfaces
{
    public interface ISSISDatabase
    {
        List<string> GetFolders(string connectionString, object connection, string databaseName, Form owner);
        /// <summary>
        /// Projects are looked up within one folder name, such as one returned by GetFolders.
        /// </summary>
        List<string> GetProjects(string connectionString, object connection, string databaseName, string folderName, Form owner);
        bool CheckIfSSISInstalled(object connection, string databaseName, Form owner);
        bool CheckIfSqlServerAuthenticationIsSupported(object connection, string databaseName, string folderName, string projectName, Form owner, SplashScreenManager splashScreenManager);
    }
}
