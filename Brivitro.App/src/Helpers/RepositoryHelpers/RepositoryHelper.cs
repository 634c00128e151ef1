/*
 * Lists the upgrade script files whose embedded id is not yet recorded in the repository's update
 * log. It reads the stored repository version, gets the matching script files from the Scripts
 * folder next to the executing assembly, and takes each script's GUID from its id declaration
 * line. It then compares that GUID, in lower case, with the ids in the update log and returns the
 * names of the unmatched files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Brivitro.Repository.RepositoryAccess;
using Brivitro.Repository.Scripts;
using System.Data;
using System.Reflection;

namespace Brivitro.App.Helpers.RepositoryHelpers;

using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Collections.Generic;
using System.Linq;
public class RepositoryHelper
{
    private const string SCRIPTS_CATALOG = "Scripts";
    private const string SCRIPT_GUID_LINE_CONST_PART = "DECLARE @id AS UNIQUEIDENTIFIER";
    private const int GUID_LENGTH = 36;

    private static readonly string scriptsFolderPath = System.IO.Path.GetFullPath(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), SCRIPTS_CATALOG));

    public static List<string> CheckIfAllUpgradeScriptsWereExecuted()
    {
        // The ascending sort on Version1, Update and Release means the first row is the lowest
        // stored version.
        Version repositoryVersion = StaticData.UnitOfWork.Version.GetAll().OrderBy(x => x.Version1).ThenBy(x => x.Update).ThenBy(x => x.Release).FirstOrDefault();

        // A missing Update or Release becomes 0, so 3, null, 2 gives 3.0.2.
        System.Version svnRepositoryVersion = new System.Version(repositoryVersion.Version1, repositoryVersion.Update.HasValue ? repositoryVersion.Update.Value : 0, repositoryVersion.Release.HasValue ? repositoryVersion.Release.Value : 0);
        List<ScriptFile> upgradeScriptFiles = Brivitro.App.LoginFormTools.UserControls.Subcontrols.UpgradeSqlServerRepositoryUserControl.GetUpgradeScriptFiles(
            new RepositoryVersion(int.MaxValue, int.MaxValue, int.MaxValue),
            new RepositoryVersion(svnRepositoryVersion.Major, svnRepositoryVersion.Minor, svnRepositoryVersion.Build),
            new RepositoryVersion(svnRepositoryVersion.Major, svnRepositoryVersion.Minor, svnRepositoryVersion.Build),
               null, scriptsFolderPath, false);

        // Ids are lowercased to match the lowercased GUID taken from each script. This query is
        // deferred, so each Contains call below enumerates it again.
        var databaseGuids = StaticData.UnitOfWork.DatabaseUpdateLog.GetAll().Select(x => x.Id.ToString().ToLower());

        var filesToUpdate = new List<string>();
        foreach (var script in upgradeScriptFiles)
        {
            if (script.FilePath.Contains("9999-01-01"))
            {
                continue;
            }
            var lines = System.IO.File.ReadAllLines(script.FilePath);
            // Only the first line containing the declaration is used. A script without one is not
            // reported.
            var idLine = lines.FirstOrDefault(x => x.Contains(SCRIPT_GUID_LINE_CONST_PART));
            if (idLine is null)
            {
                continue;
            }
            // The 36 characters after the first single quote are taken. In "DECLARE @id AS
            // UNIQUEIDENTIFIER = 'x...'", this is the quoted GUID in 8-4-4-4-12 form.
            string guid = idLine.Substring(idLine.IndexOf("'") + 1, GUID_LENGTH).ToLower();
            if (!databaseGuids.Contains(guid))
            {
                // Only the file name is returned, not the full path.
                filesToUpdate.Add(System.IO.Path.GetFileName(script.FilePath));
            }
        }

        return filesToUpdate;
    }
}
