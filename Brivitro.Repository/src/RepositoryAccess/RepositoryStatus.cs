/*
 * Records the local server name, plus the name and error message of the last operation run.
 */
namespace Brivitro.Repository.RepositoryAccess
{
    public class RepositoryStatus
    {
        public string LocalServerName { get; set; }

        public string LastOperationName { get; set; }

        public string LastOperationErrorMessage { get; set; }
    }
}
