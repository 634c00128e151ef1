/*
 * Loads agentSettings.json from the current directory into a JSON tree, creating it from a default
 * template when it is absent. It keeps references to the connection string and port values found
 * under the AgentSettings.Position section. Getters read those values and update methods replace
 * them inside the tree. Save writes the whole tree back, so changes stay in memory until Save is
 * called.
 */
using System;
using System.IO;
using Brivitro.Settings.Configuration;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Brivitro.AgentInstaller;

public class AgentSettingsManager
{
    public const string AGENT_SETTINGS_FILE = "agentSettings";

    /// <summary>
    /// Default written when no file exists: an empty connection string, which
    /// ConnectionStringUpdater treats as nothing stored, and port 0.
    /// </summary>
    public const string AGENT_SETTINGS_EMPTY_FILE = @"
{
  ""Agent"": {
    ""ConnectionStringHashed"": """",
    ""Port"": 0
  }
}";
    
    private JObject jsonObj;
    private JToken connectionStringToken;
    private JToken portToken;

    /// <summary>
    /// Any load failure is printed here and then rethrown, so callers receive the exception as
    /// well.
    /// </summary>
    public AgentSettingsManager()
    {
        try
        {
            LoadSettings();
        }
        catch (Exception e)
        {
            Console.WriteLine(e);
            throw;
        }
    }

    private void LoadSettings()
    {
        string fileName = "agentSettings.json";
        if (!File.Exists(fileName))
        {
            File.WriteAllText(fileName, AGENT_SETTINGS_EMPTY_FILE);
        }
        string oldSettings = File.ReadAllText(fileName);

        jsonObj = JsonConvert.DeserializeObject(oldSettings) as JObject;
        if (jsonObj == null)
        {
            throw new Exception("Invalid settings file.");
        }

        connectionStringToken = jsonObj.SelectToken(AgentSettings.Position + ".ConnectionStringHashed") ?? throw new Exception("Invalid settings file. - no connection string");
        portToken = jsonObj.SelectToken(AgentSettings.Position + ".Port") ?? throw new Exception("Invalid settings file. - no port");
    }
    
    public string GetConnectionString()
    {
        return connectionStringToken.Value<string>();
    }

    public int GetPort()
    {
        return portToken.Value<int>();
    }

    public void UpdateConnectionString(string connectionString)
    {
        connectionStringToken.Replace(connectionString);
    }

    public void UpdatePort(int port)
    {
        portToken.Replace(port);
    }

    public void Save()
    {
        File.WriteAllText("agentSettings.json", jsonObj.ToString());
    }
}
