/*
 * Pairs the path of a script file with the repository version it belongs to.
 */
using Brivitro.Repository.RepositoryAccess;

namespace Brivitro.Repository.Scripts
{
    public class ScriptFile
    {
        public string FilePath { get; set; }
        public RepositoryVersion RepositoryVersion { get; set; }
    }
}
