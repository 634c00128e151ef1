using System.IO;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Brivitro.ConfigurationFileHelperLibrary
{
    /// <summary>
    /// The last login to a repository as kept in the configuration file (JSON): server, database, login,
    /// authentication type, command timeout and spell-check dictionary.
    /// </summary>
    public class LoginInfo
    {
        public const int DEFAULT_REPOSITORY_TIMEOUT = 420;
        public const string DEFAULT_SPELL_CHECK_DICTIONARY = "en-US";

        public string BrivitroHost { get; set; }
        public string BrivitroDatabase { get; set; }
        public string BrivitroRealLogin { get; set; }
        public string AuthenticationType { get; set; }
        public int RepositoryTimeout { get; set; } = DEFAULT_REPOSITORY_TIMEOUT;

        /// <summary>
        /// Timeout of the commands that read a source, in seconds; 0 means no limit.
        /// </summary>
        public int ConnectionTimeout { get; set; }
        public string SpellCheckDictionary { get; set; } = DEFAULT_SPELL_CHECK_DICTIONARY;

        /// <summary>
        /// Whether the user turned spell checking off.
        /// </summary>
        public bool TurnOffCheckSpelling { get; set; }

        /// <summary>
        /// How long the SQL parser may work on one script, in seconds; null keeps the parser's
        /// default.
        /// </summary>
        public int? ParserTimeout { get; set; }

        /// <summary>
        /// The file this login information was read from and is written back to.
        /// </summary>
        [JsonIgnore]
        public string ConfPath { get; private set; }

        public LoginInfo()
        {
        }

        /// <summary>
        /// Reads the login information from the given file; a missing file gives the defaults.
        /// </summary>
        public LoginInfo(string confPath)
        {
            Load(confPath);
        }

        /// <summary>
        /// With <paramref name="loadFromConfigurationFile"/> the login information of the running program's
        /// major version is read; otherwise the defaults are used and nothing is written back.
        /// </summary>
        public LoginInfo(bool loadFromConfigurationFile)
        {
            if (loadFromConfigurationFile)
            {
                var majorVersion = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Version?.Major ?? 0;
                Load(ConfigurationFileHelper.GetConfPath(majorVersion));
            }
        }

        private void Load(string confPath)
        {
            ConfPath = confPath;
            if (string.IsNullOrEmpty(confPath) || !File.Exists(confPath))
            {
                return;
            }

            var stored = JsonSerializer.Deserialize<LoginInfo>(File.ReadAllText(confPath));
            if (stored == null)
            {
                return;
            }

            BrivitroHost = stored.BrivitroHost;
            BrivitroDatabase = stored.BrivitroDatabase;
            BrivitroRealLogin = stored.BrivitroRealLogin;
            AuthenticationType = stored.AuthenticationType;
            RepositoryTimeout = stored.RepositoryTimeout;
            SpellCheckDictionary = stored.SpellCheckDictionary;
            ParserTimeout = stored.ParserTimeout;
        }
    }
}
