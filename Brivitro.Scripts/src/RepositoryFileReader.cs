/*
 * Loads the repository setup SQL, either from the generated resource properties or from manifest
 * resource streams in this assembly, and splits each script into batches at lines that are exactly
 * "GO". Both script getters return batches in a fixed order: repository creation, sample docs,
 * then post operations. Only the stream-based getter can leave out the sample docs. Splitting
 * drops blank lines and empty batches.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using Brivitro.Scripts.Properties;

namespace Brivitro.Scripts
{
    public static class RepositoryFileReader
    {
        private static readonly Assembly assembly;

        private static readonly string createRepositoryScriptFileName = "Scripts.1_create_repository.sql";
        private static readonly string createSampleDocsScriptFileName = "Scripts.2_create_repository_sample_docs.sql";
        private static readonly string createRepositoryPostOperationsScriptFileName = "Scripts.3_create_repository_post_operations.sql";

        public static readonly string[] sampleDatabaseNames = { 
            "GLOSSARY3",
            "MANUAL5",
            "movies",
            "AdventureWorks",
            "MANUAL4",
            "http://192.168.56.104",
            "AdventureWorksTabular",
            "mac_demo_data_profiling"
        };

        /// <summary>
        /// Captures the assembly once, so every resource lookup below resolves against the assembly
        /// that holds this class.
        /// </summary>
        static RepositoryFileReader() => assembly = Assembly.GetExecutingAssembly();

        public static IList<string> GetCreateRepositoryResourceScripts()
        {
            List<string> resultScripts = new List<string>();

            resultScripts.AddRange(SplitSqlFileScript(Resources._1_create_repository));
            resultScripts.AddRange(SplitSqlFileScript(Resources._2_create_repository_sample_docs));
            resultScripts.AddRange(SplitSqlFileScript(Resources._3_create_repository_post_operations));

            return resultScripts;
        }

        /// <summary>
        /// Passing false skips only the sample docs file. The first and third files are still read,
        /// in the same order.
        /// </summary>
        public static IList<string> GetCreateRepositoryScripts(bool createSampleData = true)
        {
            List<string> resultScripts = new List<string>();

            resultScripts.AddRange(GetSqlFileScripts(createRepositoryScriptFileName));

            if(createSampleData)
                resultScripts.AddRange(GetSqlFileScripts(createSampleDocsScriptFileName));

            resultScripts.AddRange(GetSqlFileScripts(createRepositoryPostOperationsScriptFileName));

            return resultScripts;
        }

        public static IList<string> GetSqlFileScripts(string fileNameInAssembly)
        {
            List<string> lines = new List<string>();

            // The resource name is the assembly's simple name, a dot, then the argument. For an
            // assembly named X, the first file resolves to "X.Scripts.1_create_repository.sql".
            using (var reader = new StreamReader(assembly.GetManifestResourceStream(assembly.GetName().Name+"."+fileNameInAssembly)))
                while (!reader.EndOfStream)
                    lines.Add(reader.ReadLine());

            return SplitScript(lines);
        }

        public static string[] GetManifestResourceNames() => assembly.GetManifestResourceNames();

        private static List<string> SplitScript(IList<string> lines)
        {
            List<string> resultScripts = new List<string>();
            int numberOfLines = lines.Count;

            for (int i = 0; i < numberOfLines; i++)
            {
                StringBuilder currentScriptBuilder = new StringBuilder();
                // The separator must match exactly and case-sensitively, so "go" or "GO " with a
                // trailing space stays inside the batch. Lines ["A","","GO","B"] give two batches,
                // "A" and "B", each ending in a newline. The outer loop's i++ then steps past the
                // GO line.
                while (i < numberOfLines && !lines[i].Equals("GO"))
                {
                    if (!string.IsNullOrWhiteSpace(lines[i]))
                        currentScriptBuilder.AppendLine(lines[i]);

                    i++;
                }

                string currentScript = currentScriptBuilder.ToString();
                if (!string.IsNullOrWhiteSpace(currentScript))
                    resultScripts.Add(currentScript);
            }
            return resultScripts;
        }

        private static IList<string> SplitSqlFileScript(string sql)
        {
            // "\r\n" is listed first so that a CRLF pair counts as one break. Any empty lines that
            // remain are dropped by SplitScript anyway.
            return SplitScript(sql.Split(new[] { "\r\n", "\r", "\n" }, System.StringSplitOptions.None));
        }
    }
}
