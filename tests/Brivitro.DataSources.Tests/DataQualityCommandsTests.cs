/*
 * Checks that a data-quality count query that fails is rethrown as a plain Exception. Its message
 * must start with the query text, and the driver's error must be kept as InnerException.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Brivitro.DataSources.Base.Models;
using Brivitro.DataSources.Common.Enums;
using Brivitro.DataSources.Factories;
using Xunit;

namespace Brivitro.DataSources.Tests
{
    public class DataQualityCommandsTests
    {
        [Fact]
        public void Failed_data_quality_query_is_reported_with_its_text()
        {
            // A local endpoint that accepts and drops every connection, so the PostgreSQL client
            // fails at once without any server.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // Port 0 asks the operating system for a free port; the port actually bound is read
            // back here and put into the connection string.
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            // The accept loop ends when Stop disposes the listener, which surfaces as
            // ObjectDisposedException or SocketException. Both are swallowed so the background
            // task does not fault.
            _ = Task.Run(async () =>
            {
                try
                {
                    while (true)
                        (await listener.AcceptTcpClientAsync()).Close();
                }
                catch (ObjectDisposedException) { }
                catch (SocketException) { }
            });
            try
            {
                // Timeout=5 bounds the connection attempt, so the failing call returns quickly.
                var commands = CommandsFactory.GetDbConnectionCommands(ProfilingDatabaseTypeEnum.ProfilingDatabaseType.PostgreSql,
                    ConnectionData.Default($"Host=127.0.0.1;Port={port};Database=sales;Username=reader;Timeout=5;Pooling=false"), 5, null);

                var exception = Assert.Throws<Exception>(() => commands.DataQuality.ExecuteCountQuery("SELECT COUNT(*) FROM orders"));

                Assert.StartsWith("Exception thrown while executing query: SELECT COUNT(*) FROM orders", exception.Message);
                Assert.NotNull(exception.InnerException);
            }
            finally
            {
                // Stopping the listener ends the accept loop above, and it runs even when an
                // assertion fails.
                listener.Stop();
            }
        }
    }
}
