/*
 * Checks AWS DynamoDB access by creating a client from an access key, a secret key and a region
 * name, then listing at most one table. Both variants return the client inside a successful
 * ConnectionResult. On failure they return a result with the exception's message, which is
 * replaced by a plain credentials hint for two specific error codes.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Amazon;
using Amazon.DynamoDBv2;
using Brivitro.Import.Models;

namespace Brivitro.Import.SourcesSupports.ConnectionsSupports;

public class DynamoDbConnectionsSupport : Interfaces.IConnectionsSupport
{
    public void CloseConnection(object connection)
    {
        AmazonDynamoDBClient dynamoDbClient = connection as AmazonDynamoDBClient;
        dynamoDbClient?.Dispose();
    }

    public string GetConnectionString(ConnectionStringParameters parameters)
    {
        // No connection string is used; credentials and region come straight from
        // TryConnectionParameters.
        return string.Empty;
    }

    public ConnectionResult TryConnection(TryConnectionParameters tryConnectionParameters)
    {
        try
        {
            // User and Password are the key pair, and Host is the region system name, for example
            // us-east-1. Task.Run with .Result blocks this thread until the listing finishes.
            var dynamoDbClient = new AmazonDynamoDBClient(tryConnectionParameters.User, tryConnectionParameters.Password, RegionEndpoint.GetBySystemName(tryConnectionParameters.Host));
            // We want to test connection, so we only getting one record.
            _ = Task.Run(() => dynamoDbClient.ListTablesAsync(limit:1)).Result;
            // Reached only when the listing completed without throwing; the client is handed back
            // open rather than disposed.
            return new ConnectionResult(connection:dynamoDbClient);
        }
        catch (AmazonDynamoDBException ex)
        {
            string message = ex.Message;
            // A signature error and an unknown-client error both mean the key pair was not
            // accepted, so they share one message; other service errors keep the SDK's text.
            if (ex.ErrorCode.Equals("InvalidSignatureException") || ex.ErrorCode.Equals("UnrecognizedClientException"))
            {
                message = "Invalid Access Key or Secret Key provided!";
            }
            return new ConnectionResult(ex, message);
        }
        catch (Exception ex)
        {
            return new ConnectionResult(ex, ex.Message);
        }
    }

    public async System.Threading.Tasks.Task<ConnectionResult> TryConnectionAsync(TryConnectionParameters tryConnectionParameters)
    {
        try
        {
            // Same flow as TryConnection, but the listing is awaited and can be cancelled through
            // the caller's token.
            var dynamoDbClient = new AmazonDynamoDBClient(tryConnectionParameters.User, tryConnectionParameters.Password, RegionEndpoint.GetBySystemName(tryConnectionParameters.Host));
            // We want to test connection, so we only getting one record.
            await dynamoDbClient.ListTablesAsync(limit: 1, tryConnectionParameters.CancellationToken);
            return new ConnectionResult(connection: dynamoDbClient);
        }
        catch (AmazonDynamoDBException ex)
        {
            string message = ex.Message;
            if (ex.ErrorCode.Equals("InvalidSignatureException") || ex.ErrorCode.Equals("UnrecognizedClientException"))
            {
                message = "Invalid Access Key or Secret Key provided!";
            }
            return new ConnectionResult(ex, message);
        }
        catch (Exception ex)
        {
            return new ConnectionResult(ex, ex.Message);
        }
    }
}
