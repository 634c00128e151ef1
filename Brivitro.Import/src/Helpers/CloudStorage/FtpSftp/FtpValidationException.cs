using System;
using System.Collections.Generic;

namespace Brivitro.Import.Helpers.CloudStorage.FtpSftp;

/// <summary>
/// Thrown when the FTP server's TLS certificate fails validation; Errors lists each problem.
/// </summary>
public class FtpValidationException : Exception
{
    public FtpValidationException(IEnumerable<string> errors, string message, Exception innerException = null)
        : base(message, innerException)
    {
        Errors = new List<string>(errors);
    }

    public List<string> Errors { get; }
}
