namespace Brivitro.Repository.Exceptions
{
    /// <summary>
    /// Thrown when the connected user lacks the rights an operation needs (for example the db_owner role for an upgrade).
    /// </summary>
    public class ForbiddenException : Exception
    {
        public ForbiddenException(string message) : base(message)
        {
        }
    }
}
