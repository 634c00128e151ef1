/*
 * Defines the exceptions raised for dbt Cloud failures: each subclass overrides Message with fixed
 * user-facing text, and ThrowDbtCloudException maps an HTTP status code to one of them. Catching
 * DBTCloudException catches every one of them.
 */
using System;
using System.Net;

namespace Brivitro.DBTConnector.DBTCloud;

public class DBTCloudException : Exception
{
    /// <summary>
    /// No message is passed to the base constructor, so this returns the default text Exception
    /// builds for a parameterless constructor.
    /// </summary>
    public override string Message => base.Message;

    public DBTCloudException()
    { }
}

public class UnauthorizedDbtCloudException : DBTCloudException
{
    public override string Message => "Unauthorized connection. Please provide correct token.";
        
    public UnauthorizedDbtCloudException()
    { }
}

public class NoManifestFileDbtCloudException : DBTCloudException
{
    public override string Message => "Manifest file is not available for this run. Try with different run.";
        
    public NoManifestFileDbtCloudException()
    { }
}

public class NotFoundDbtCloudException : DBTCloudException
{
    public override string Message => "Not found appropriate resource. Check credentials and run artifacts.";
        
    public NotFoundDbtCloudException()
    { }
}

public class BadRequestDbtCloudException : DBTCloudException
{
    public override string Message => "Bad request. Most likely, the permissions are too low. At least read-only permissions are required for the connection.";
        
    public BadRequestDbtCloudException()
    { }
}

public class RequestTimeoutException : DBTCloudException
{
    public override string Message => "Request Timeout.";
        
    public RequestTimeoutException()
    { }
}

internal static class ThrowDbtCloudException
{
    internal static void ThrowException(HttpStatusCode statusCode)
    {
        // Every branch throws, including default, so the method never returns normally; a 403 or
        // 500 falls to default and produces a plain DBTCloudException.
        switch (statusCode)
        {
            case HttpStatusCode.Unauthorized:
                throw new UnauthorizedDbtCloudException();
            case HttpStatusCode.NotFound:
                throw new NotFoundDbtCloudException();
            case HttpStatusCode.BadRequest:
                throw new BadRequestDbtCloudException();
            // This is the 408 status sent by a server; a client-side HttpClient timeout throws
            // from GetAsync and never reaches this mapping.
            case HttpStatusCode.RequestTimeout:
                throw new RequestTimeoutException();
            default:
                throw new DBTCloudException();
        }
    }
}
