using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Brivitro.Shared.Tools
{
    /// <summary>
    /// Reads SQL scripts that are compiled into an assembly as embedded resources.
    /// </summary>
    public static class SQLFileReader
    {
        /// <summary>
        /// Returns the text of the resource "&lt;assembly name&gt;.&lt;sqlFilePath&gt;" (for example
        /// "Brivitro.Repository.Scripts.CheckIfRepositoryExists.sql"). When the resource was embedded
        /// under another root namespace, the one resource whose name ends with "." + sqlFilePath is
        /// used. Throws FileNotFoundException when the assembly holds no such resource.
        /// </summary>
        public static string GetSqlFileContent(Assembly assembly, string sqlFilePath)
        {
            if (assembly == null)
            {
                throw new ArgumentNullException(nameof(assembly));
            }
            if (string.IsNullOrWhiteSpace(sqlFilePath))
            {
                throw new ArgumentException("The SQL file name is empty.", nameof(sqlFilePath));
            }

            string resourceName = assembly.GetName().Name + "." + sqlFilePath;
            string[] resourceNames = assembly.GetManifestResourceNames();
            if (!resourceNames.Contains(resourceName))
            {
                string[] candidates = resourceNames
                    .Where(name => name.EndsWith("." + sqlFilePath, StringComparison.OrdinalIgnoreCase))
                    .ToArray();
                if (candidates.Length != 1)
                {
                    throw new FileNotFoundException(
                        $"The SQL file \"{sqlFilePath}\" is not embedded in the assembly {assembly.GetName().Name}.", resourceName);
                }
                resourceName = candidates[0];
            }

            using (Stream stream = assembly.GetManifestResourceStream(resourceName))
            using (var reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
