/*
 * Tests Fivetran API credentials. The connection string is a JSON object built by
 * SerializeConnectionString. TestConnectionAsync reads the key and secret from it, builds a
 * FivetranApiCaller with the shared command timeout, and races its test call against the caller's
 * cancellation token. Known API errors are mapped to short messages, and once the caller object
 * exists, every result carries it so it can be passed to DisposeConnection. The interface members
 * forward to these static helpers, with TestConnection as the blocking wrapper.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;
using Brivitro.Fivetran;
using Brivitro.Fivetran.ApiManager;
using Brivitro.Import.Models;
using Brivitro.Import.Tools.SqlCommands;
using Newtonsoft.Json;
using Brivitro.Import.SourcesSupports.Interfaces;

namespace Brivitro.Import.SourcesSupports.ConnectionsSupports
{
    public class FivetranConnectionsSupport : IConnectionsSupport
    {
        public void CloseConnection(object connection)
        {
            DisposeConnection(connection);
        }

        public string GetConnectionString(ConnectionStringParameters parameters)
        {
            return SerializeConnectionString(parameters.Login, parameters.Password, parameters.Database);
        }

        public ConnectionResult TryConnection(TryConnectionParameters tryConnectionParameters)
        {
            return TestConnection(tryConnectionParameters);
        }

        public async Task<ConnectionResult> TryConnectionAsync(TryConnectionParameters tryConnectionParameters)
        {
            return await TestConnectionAsync(tryConnectionParameters);
        }

        /// <summary>
        /// Blocks until TestConnectionAsync finishes on a thread-pool thread; GetResult rethrows an
        /// exception unwrapped rather than as an AggregateException, though that method already
        /// turns most failures into results.
        /// </summary>
        public static ConnectionResult TestConnection(TryConnectionParameters tryConnectionParameters)
        {
            // Run the asynchronous method synchronously
            // This is done deliberately at this level to prevent nested method calls within TestConnectionAsync.
            // We aim to minimize asynchronous state machines and discourage the implicit use of ConfigureAwait(false) via Task.Run.
            // Learn more: https://devblogs.microsoft.com/dotnet/configureawait-faq/#what-the-difference-between-taskrun-and-configureawaitfalse
            // For this particular method, we allow Task.Run for safety, though we still want to keep it at a minimum.
            return Task.Run(() => TestConnectionAsync(tryConnectionParameters)).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        public static async Task<ConnectionResult> TestConnectionAsync(TryConnectionParameters tryConnectionParameters)
        {
            // The JSON must contain apiKey and apiSecret; a missing entry throws from the indexer
            // before any ConnectionResult is built, and the optional group entry is not read here.
            var connectionStringDeserialized = JsonConvert.DeserializeObject<Dictionary<string, string>>(tryConnectionParameters.ConnectionStringBuilder());

            var key = connectionStringDeserialized["apiKey"];
            var secret = connectionStringDeserialized["apiSecret"];
            var timeout = CommandsWithTimeout.Timeout;

            FivetranApiCaller connection = null;

            try
            {
                // An ArgumentOutOfRangeException from the constructor is reported as a bad
                // timeout; connection is still null in both catch blocks.
                connection = new FivetranApiCaller(key, secret, timeout);
            }
            catch (ArgumentOutOfRangeException ex)
            {
                return new ConnectionResult(ex, "Invalid timeout", connection);
            }
            catch (Exception ex)
            {
                return new ConnectionResult(ex, ex.Message, connection);
            }

            try
            {
                var testConnection = connection.TestConnection();
                var tcs = new TaskCompletionSource<bool>();

                CancellationToken cancellationToken = tryConnectionParameters.CancellationToken;
                // Cancelling the token completes tcs, giving WhenAny a task that finishes when the
                // token fires; a token that is already cancelled runs the callback at once.
                cancellationToken.Register(s => ((TaskCompletionSource<bool>)s).SetResult(true), tcs);

                // If cancellation wins, ThrowIfCancellationRequested throws
                // OperationCanceledException, which the general catch turns into a failed result;
                // the test call itself keeps running.
                if (await Task.WhenAny(testConnection, tcs.Task) == tcs.Task)
                {
                    cancellationToken.ThrowIfCancellationRequested();
                }
                else
                {
                    // WhenAny does not surface the test's exception, so awaiting the test here
                    // rethrows any failure into the catches below.
                    await testConnection;
                }

                return new ConnectionResult(connection: connection);
            }
            catch (UnauthorizedException ex)
            {
                return new ConnectionResult(ex, "Invalid API key or secret.", connection);
            }
            catch (NotFoundException ex)
            {
                return new ConnectionResult(ex, "Invalid group.", connection);
            }
            catch (Exception ex)
            {
                return new ConnectionResult(ex, ex.Message, connection);
            }
        }

        public static string SerializeConnectionString(string apiKey, string apiSecret, string group = null)
        {
            var dict = new Dictionary<string, string>
            {
                { "apiKey", apiKey },
                { "apiSecret", apiSecret }
            };
            if (group != null)
            {
                dict.Add("group", group);
            }
            // For example, ("k", "s", "g") gives {"apiKey":"k","apiSecret":"s","group":"g"}, and a
            // null group leaves that entry out.
            return JsonConvert.SerializeObject(dict);
        }

        public static void DisposeConnection(object connection)
        {
            IDisposable connectionToDispose = connection as IDisposable;
            // Anything that is not IDisposable, including null, is ignored.
            connectionToDispose?.Dispose();
        }
    }
}
