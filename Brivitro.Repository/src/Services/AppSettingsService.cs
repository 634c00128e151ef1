/*
 * Rewrites the ConnectionString value inside an appsettings.json file in place, encrypting it with
 * SimpleAES unless the caller marks it as already encrypted. The file is patched as text with a
 * regular expression rather than parsed as JSON, so the rest of the file keeps its layout.
 */
using System.Reflection;
using System.Text.RegularExpressions;
using Brivitro.Settings.Cryptography;

namespace Brivitro.Repository.Services;

public class AppSettingsService : IAppSettingsService
{
    public void ChangeConfigConnectionString(string connectionString, string appSettingsPath = null,
        bool isConnectionStringEncrypted = false)
    {
        // With no path given, the file is looked up next to the executing assembly.
        string appSettingsFilePath =
            Path.Combine(
                string.IsNullOrEmpty(appSettingsPath)
                    ? Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)
                    : appSettingsPath, "appsettings.json");
        string json = File.ReadAllText(appSettingsFilePath);

        // A null or empty value is written as an empty string and is not encrypted.
        connectionString = string.IsNullOrEmpty(connectionString)
            ? string.Empty
            : isConnectionStringEncrypted
                ? connectionString
                : SimpleAES.GetEncrypted(connectionString);

        ChangeSetting(ref json, "ConnectionString", connectionString);

        File.WriteAllText(appSettingsFilePath, json);
    }

    static void ChangeSetting(ref string json, string key, string value)
    {
        // Matches only the exact layout of key, colon, one space and quoted value. With any other
        // spacing nothing is replaced, and the file is written back unchanged.
        string regex = "\"" + key + "\": \"([^\r\n]*)\"";
        RegexOptions regexOptions = RegexOptions.IgnoreCase | RegexOptions.Multiline;

        // Backslashes and quotes are escaped so the stored value stays valid JSON, e.g.
        // Server=.\SQL is written as Server=.\\SQL.
        string escapedValue = value.Replace(@"\", @"\\").Replace("\"", "\\\"");
        string replacementString = $"\"{key}\": \"{escapedValue}\"";

        json = Regex.Replace(json, regex, replacementString, regexOptions);
    }
}
