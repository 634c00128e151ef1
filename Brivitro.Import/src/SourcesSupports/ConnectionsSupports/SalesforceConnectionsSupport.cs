/*
 * Connects to Salesforce through either an interactive sign-in or the username-password OAuth
 * flow, chosen by the connection type stored in Param3. Both try paths read their settings from
 * the object that the ConnectionStringBuilder delegate is bound to, and only an IImportDatabaseRow
 * target is used. Each successful path ends in a static helper that fetches the latest API
 * version, builds the client wrapper and requests one recent item, so an invalid token fails
 * before a client is returned. CloseConnection has nothing to release.
 */
using System;
using System.Data.Common;
using System.Threading.Tasks;
using Brivitro.Helpers.Extensions;
using Brivitro.Import.Tools.SqlCommands;
using Brivitro.Import.Enums;
using Brivitro.Import.Helpers.Salesforce;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Import.SourcesSupports.Interfaces;
using Brivitro.Import.Strategies;

namespace Brivitro.Import.SourcesSupports.ConnectionsSupports;

public class SalesforceConnectionsSupport : IConnectionsSupport
{
    public void CloseConnection(object connection)
    {
    }

    public string GetConnectionString(ConnectionStringParameters parameters)
    {
        if (parameters == null)
        {
            throw new ArgumentException("Connection parameters object cannot be null.");
        }

        // The password value itself serves as the connection string, and no key/value pairs are
        // built.
        return parameters.Password;
    }

    public ConnectionResult TryConnection(TryConnectionParameters tryConnectionParameters)
    {
        var connectionString = tryConnectionParameters.ConnectionStringBuilder;
        try
        {
            // Delegate.Target is the object the delegate's method is bound to. When it is not an
            // IImportDatabaseRow, both paths are skipped and the empty result at the end is
            // returned.
            if (connectionString.Target is IImportDatabaseRow targetObject)
            {
                // This path reads the connection type from tryConnectionParameters.Param3, whereas
                // TryConnectionAsync reads it from the row's Param3.
                if (tryConnectionParameters.Param3 ==
                    SalesforceConnectionTypeEnum.TypeToString(
                        SalesforceConnectionTypeEnum.SalesforceConnectionType.Interactive))
                {
                    // A null sign-in result is reported as a failed authentication without
                    // throwing.
                    var auth = SalesforceConnectionStrategy.GetSalesforceInteractiveSignInResult(targetObject);

                    if (auth == null)
                    {
                        return new ConnectionResult(null, $"Authentication failed or access denied.", true);
                    }
                    
                    // A row with a null Id gets its Name and Title set to the instance URL; a row
                    // that already has an Id keeps its own values.
                    if (targetObject.Id == null)
                    {
                        targetObject.Name = auth.InstanceUrl;
                        targetObject.Title = auth.InstanceUrl;
                    }
                    
                    // Blocking on Task.Run wraps failures in an AggregateException, which the
                    // first catch turns into the combined inner messages.
                    var client = Task.Run(() => TryConnectionAsync(auth)).Result;

                    return new ConnectionResult(null, null, client);
                }

                // The username-password flow takes the user, password, consumer key and consumer
                // secret from the row's User, Password, Param1 and Param2.
                var usernamePasswordClient = Task.Run(() =>
                    TryConnectionAsync(targetObject.User, targetObject.Password, targetObject.Param1, targetObject.Param2)).Result;
                return new ConnectionResult(null, null, usernamePasswordClient);
            }
        }
        catch (AggregateException ex)
        {
            return new ConnectionResult(ex, ex.GetInnerExceptionsMessages());
        }
        catch (Exception ex)
        {
            return new ConnectionResult(ex, ex.Message);
        }

        return new ConnectionResult(null, null);
    }

    public async Task<ConnectionResult> TryConnectionAsync(TryConnectionParameters tryConnectionParameters)
    {
        var connectionString = tryConnectionParameters.ConnectionStringBuilder;

        try
        {
            if (connectionString.Target is IImportDatabaseRow targetObject)
            {
                if (targetObject.Param3 ==
                    SalesforceConnectionTypeEnum.TypeToString(
                        SalesforceConnectionTypeEnum.SalesforceConnectionType.Interactive))
                {
                    var auth = SalesforceConnectionStrategy.GetSalesforceInteractiveSignInResult(targetObject);

                    if (auth == null)
                    {
                        return new ConnectionResult(null, $"Authentication failed or access denied.", true);
                    }
                    
                    if (targetObject.Id == null)
                    {
                        targetObject.Name = auth.InstanceUrl;
                        targetObject.Title = auth.InstanceUrl;
                    }
                    
                    var client = await TryConnectionAsync(auth);
                    return new ConnectionResult(null, null, client);
                }
                var usernamePasswordClient = await TryConnectionAsync(targetObject.User, targetObject.Password, targetObject.Param1, targetObject.Param2);
                return new ConnectionResult(null, null, usernamePasswordClient);
            }
        }
        catch (AggregateException ex)
        {
            // Await rethrows inner exceptions unwrapped, so this catch sees an AggregateException
            // only when one is thrown as such.
            return new ConnectionResult(ex, ex.GetInnerExceptionsMessages());
        }
        catch (Exception ex)
        {
            return new ConnectionResult(ex, ex.Message);
        }

        return new ConnectionResult(null, null);
    }

    public static async Task<BrivitroSalesforceClient> TryConnectionAsync(string? username, string? password,
        string? consumerKey, string? consumerSecretKey)
    {
        // The consumer key and secret are decrypted with SimpleAES before the token request, so
        // Param1 and Param2 must hold values that SimpleAES can decrypt.
        var auth = new Salesforce.Common.AuthenticationClient("v36.0");
        var simpleAES = new Settings.Cryptography.SimpleAES();

        await auth.UsernamePasswordAsync(
            simpleAES.DecryptString(consumerKey),
            simpleAES.DecryptString(consumerSecretKey),
            username,
            password);
        await auth.GetLatestVersionAsync();

        var client = new BrivitroSalesforceClient(auth.InstanceUrl, auth.AccessToken, auth.ApiVersion);

        // Requesting a single recent item makes a rejected token or instance URL throw here,
        // before the client is handed back.
        await client.RecentAsync<object>(1);
        return client;
    }

    /// <summary>
    /// Takes an AuthenticationClient that is already signed in, so it skips the token request and
    /// only refreshes the API version and runs the same one-item check.
    /// </summary>
    public static async Task<BrivitroSalesforceClient> TryConnectionAsync(Salesforce.Common.AuthenticationClient auth)
    {
        await auth.GetLatestVersionAsync();

        var client = new BrivitroSalesforceClient(auth.InstanceUrl, auth.AccessToken, auth.ApiVersion);

        await client.RecentAsync<object>(1);
        return client;
    }
}
