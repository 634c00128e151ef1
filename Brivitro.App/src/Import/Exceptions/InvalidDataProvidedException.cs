using System;

namespace Brivitro.App.Import.Exceptions
{
    /// <summary>
    /// A file or stream to import cannot be found, opened or read as the chosen format.
    /// </summary>
    public class InvalidDataProvidedException : Exception
    {
        public InvalidDataProvidedException(string message) : base(message)
        {
        }

        public InvalidDataProvidedException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
