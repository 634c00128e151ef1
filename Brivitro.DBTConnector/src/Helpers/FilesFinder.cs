/*
 * Locates a local dbt project's build output. On the first read of TargetPath it checks the
 * package folder and its dbt_project.yml, parses that file, resolves the target folder (default
 * "target") and requires manifest.json there, then caches the result. A missing catalog.json is
 * not an error: it clears HasCatalog and sets CatalogWarningMessage. Other failures are raised as
 * DBTException with a readable message.
 */
using System;
using System.IO;

using Brivitro.DBTConnector.Helpers;
using Brivitro.Helpers.Extensions;

using YamlDotNet.Core;
using YamlDotNet.Serialization;
using YamlDotNet.Serialization.NamingConventions;

namespace Brivitro.DBTConnector.Helpers;

public class FilesFinder
{
    public const string YAML_PROJECT_FILE_NAME = "dbt_project.yml";
    public const string MANIFEST_FILE_NAME = "manifest.json";
    public const string CATALOG_FILE_NAME = "catalog.json";

    private readonly string dbtPackagePath;

    private string targetPath;
    /// <summary>
    /// Cached after the first successful resolve; if resolving throws, the field stays null and the
    /// next read repeats every check.
    /// </summary>
    public string TargetPath => targetPath ?? (targetPath = GetTargetPath(dbtPackagePath));

    /// <summary>
    /// Starts true and changes only while TargetPath is being resolved, so read it after
    /// TargetPath.
    /// </summary>
    public bool HasCatalog { get; private set; } = true;
    public string CatalogWarningMessage { get; private set; }
    
    public FilesFinder(string dbtPackagePath)
    {
        this.dbtPackagePath = dbtPackagePath;
    }

    private string GetTargetPath(string path)
    {
        ValidatePath(path);

        // HyphenatedNamingConvention maps the YAML key target-path to TargetPath, and
        // IgnoreUnmatchedProperties lets every other project key pass without error.
        var deserializer = new DeserializerBuilder()
            .WithNamingConvention(HyphenatedNamingConvention.Instance)
            .IgnoreUnmatchedProperties()
            .Build();

        var yamlProjectFilePath = Path.Combine(path, YAML_PROJECT_FILE_NAME);
        var fileContent = ReadFile(yamlProjectFilePath);
        var dbtProject = ParseProject(deserializer, yamlProjectFilePath, fileContent);
        // Projects that omit target-path use the default folder, "target".
        var projectTargetPath = dbtProject.TargetPath;
        if (string.IsNullOrEmpty(projectTargetPath))
        {
            projectTargetPath = "target";
        }

        // Path.Combine returns a rooted target-path unchanged, so an absolute target is used as
        // given.
        var targetPath = Path.Combine(path, projectTargetPath);
        ValidateTargetPath(targetPath);
            
        return targetPath;
    }

    private static DBTProject ParseProject(IDeserializer deserializer, string yamlProjectFilePath, string fileContent)
    {
        try
        {
            var dbtProject = deserializer.Deserialize<DBTProject>(fileContent);
            return dbtProject;
        }
        catch (YamlException exception)
        {
            // Without start and end marks the error location cannot be shown, so only the parser
            // message is added.
            if (exception.Start == null || exception.End == null)
            {
                throw new DBTException("Could not parse file: " + yamlProjectFilePath + Environment.NewLine + exception.Message, exception);
            }

            var lines = fileContent.GetExpandedToFullLines((int)exception.Start.Index, (int)exception.End.Index);
            if (lines == null || (string.IsNullOrEmpty(lines.Value.Item1) && string.IsNullOrEmpty(lines.Value.Item2) && string.IsNullOrEmpty(lines.Value.Item3)))
            {
                throw new DBTException("Could not parse file: " + yamlProjectFilePath + Environment.NewLine + exception.Message, exception);
            }

            // The three parts are joined with an [ERROR] marker placed before the second one, and
            // the message cites the start mark's line and column.
            var expandedLine = lines.Value.Item1 + "[ERROR]" + lines.Value.Item2 + lines.Value.Item3;
            throw new DBTException($"Could not parse file: {yamlProjectFilePath}. " 
                                   + $"Parsing error in line {exception.Start.Line}, column {exception.Start.Column}:{Environment.NewLine}{Environment.NewLine}{expandedLine}", exception);
        }
    }

    private static string ReadFile(string yamlProjectFilePath)
    {
        try
        {
            // Only IOException is wrapped here; other failures such as UnauthorizedAccessException
            // propagate unchanged.
            return File.ReadAllText(yamlProjectFilePath);
        }
        catch (IOException exception)
        {
            throw new DBTException($"Error while reading file: {yamlProjectFilePath} ({exception.Message})", exception);
        }
    }

    private void ValidatePath(string path)
    {
        if (!Directory.Exists(path))
        {
            throw new DBTException("Directory does not exist: " + path);
        }
            
        // Checked up front so that a missing project file produces this specific message instead
        // of a read error.
        if (!File.Exists(Path.Combine(path, YAML_PROJECT_FILE_NAME)))
        {
            throw new DBTException("Could not find file dbt_project.yml in this directory");
        }
    }

    private void ValidateTargetPath(string targetPath)
    {
        if (!Directory.Exists(targetPath))
        {
            throw new DBTException("Directory does not exist: " + targetPath);
        }
            
        if (!File.Exists(Path.Combine(targetPath, MANIFEST_FILE_NAME)))
        {
            throw new DBTException("Could not find manifest.json in directory: " + targetPath);
        }

        // manifest.json is required, but catalog.json is optional: its absence is recorded instead
        // of thrown.
        if (!File.Exists(Path.Combine(targetPath, CATALOG_FILE_NAME)))
        {
            HasCatalog = false;
            CatalogWarningMessage = $"Could not find {CATALOG_FILE_NAME} in directory: {targetPath}.";
        }
    }
}
