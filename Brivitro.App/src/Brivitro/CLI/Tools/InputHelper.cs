/*
 * Console input helpers that keep asking until a value is supplied, plus the lookup of the
 * directory holding appsettings.json.
 */
using McMaster.Extensions.CommandLineUtils;
using System.Reflection;

namespace Brivitro.CLI.Tools
{
    public static class InputHelper
    {
        public static string SetStringIfEmpty(string providedValue, string label)
        {
            return ProvideString(providedValue, label);
        }

        public static int SetIntIfEmpty(int providedValue, string label)
        {
            return ProvideInt(providedValue, label);
        }

        /// <summary>
        /// Looks next to the running assembly first, then in the API project's build output for the
        /// same build configuration.
        /// </summary>
        public static string GetAppsettingsDirectoryPath()
        {
            string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            if (File.Exists(Path.Combine(path, "appsettings.json")))
            {
                return path;
            }
            else
            {
                string net_folder = Directory.GetParent(path).Name;
                // Five levels up from the assembly folder: from R/A/B/bin/Debug/net8.0 this gives
                // R, and the candidate becomes R/Brivitro.Api/Brivitro.Api/bin/Debug/net8.0, with
                // Debug taken from net_folder.
                string repo_root = Directory.GetParent(path).Parent.Parent.Parent.Parent.FullName;
                repo_root = Path.Combine(repo_root, "Brivitro.Api", "Brivitro.Api", "bin", net_folder, "net8.0");
                if (File.Exists(Path.Combine(repo_root, "appsettings.json")))
                {
                    return repo_root;
                }
                else
                {
                    // Callers combine this with appsettings.json, which then resolves against the
                    // current directory.
                    return string.Empty;
                }
            }
        }

        private static string ProvideString(string providedValue, string label)
        {
            if (string.IsNullOrEmpty(providedValue))
            {
                // An empty answer recurses, so the prompt repeats until non-empty text is entered.
                providedValue = Prompt.GetString(label, providedValue);
                providedValue = ProvideString(providedValue, label);
            }
            return providedValue;
        }

        private static int ProvideInt(int providedValue, string label)
        {
            // 0 counts as not supplied, and answering 0 again repeats the prompt.
            if (providedValue == 0)
            {
                providedValue = Prompt.GetInt(label, providedValue);
                providedValue = SetIntIfEmpty(providedValue, label);
            }
            return providedValue;
        }
    }
}
