namespace Brivitro.Repository.Exceptions
{
    /// <summary>
    /// Thrown when the repository server or database does not support an operation it was asked for (for example a server that allows only Windows Authentication).
    /// </summary>
    public class RepositoryNotSupportedException : Exception
    {
        public RepositoryNotSupportedException(string message) : base(message)
        {
        }
    }
}
