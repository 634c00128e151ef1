namespace Brivitro.Repository.Exceptions
{
    /// <summary>
    /// Thrown when a repository is to be configured where one is already configured.
    /// </summary>
    public class RepositoryAlreadyConfiguredException : Exception
    {
        public RepositoryAlreadyConfiguredException(string message) : base(message)
        {
        }
    }
}
