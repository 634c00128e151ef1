/*
 * Wraps one SQL script text together with an optional repository version and source file name; the
 * debugger view shows only the script text.
 */
using Brivitro.Repository.RepositoryAccess;
using System.Diagnostics;

namespace Brivitro.Repository.Scripts
{
    [DebuggerDisplay("{Script}")]
    public class Instruction
    {
        public RepositoryVersion RepositoryVersion { get; set; }
        public string Script { get; set; }
        public string FileName { get; set; }

        public Instruction(string script)
        {
            Script = script;
        }

        public Instruction(string script, RepositoryVersion repositoryVersion)
             : this(script)
        {
            RepositoryVersion = repositoryVersion;
        }

        /// <summary>
        /// This constructor chains only to the one-argument constructor for Script and then sets
        /// both the version and the file name itself.
        /// </summary>
        public Instruction(string script, RepositoryVersion repositoryVersion, string fileName)
             : this(script)
        {
            RepositoryVersion = repositoryVersion;
            FileName = fileName;
        }
    }
}
