/*
 * Stores and loads locally held transformation-project metadata. GetConnectionString writes the
 * import type, manifest path and catalog path into a key/value string under three keys.
 * TryConnection parses that string back and builds a DBTPackage, either from the two files or from
 * DatabaseName. It then returns success, a warning or a DBTException message as a
 * ConnectionResult. TryConnectionAsync only wraps the synchronous check.
 */
using Brivitro.DBTConnector;
using Brivitro.Import.Models;
using Brivitro.Import.SourcesSupports.Interfaces;
using System.Data.Common;
using System.Threading.Tasks;

namespace Brivitro.Import.SourcesSupports.ConnectionsSupports
{
    /// <summary>
    /// Connection support for locally stored transformation-project metadata, read from files or
    /// from a value in DatabaseName.
    /// </summary>
    public class DBTCoreConnectionsSupport : IConnectionsSupport
    {
        /// <summary>
        /// These keys are used both to write the string and to read it back, so a change must apply
        /// to both methods.
        /// </summary>
        const string IMPORT_TYPE = "importType";
        const string MANIFEST_PATH = "manifestPath";
        const string CATALOG_PATH = "catalogPath";

        public void CloseConnection(object connection)
        {

        }

        /// <summary>
        /// Unlike the other sources, null parameters are not checked and throw
        /// NullReferenceException.
        /// </summary>
        public string GetConnectionString(ConnectionStringParameters parameters)
        {
            return new DbConnectionStringBuilder
            {
                { IMPORT_TYPE, parameters.Param2 },
                { MANIFEST_PATH, parameters.Host },
                { CATALOG_PATH, parameters.Param3 },
            }.ConnectionString;
        }

        public ConnectionResult TryConnection(TryConnectionParameters tryConnectionParameters)
        {
            // Only DBTException is caught here, so other failures reach the caller as exceptions,
            // for example a malformed connection string or an unreadable file that does exist.
            try
            {
                var builder = new DbConnectionStringBuilder { ConnectionString = tryConnectionParameters.ConnectionStringBuilder() };
                DBTPackage result;
                // "Manual" reads manifest and catalog from file paths; any other import type
                // builds the package from DatabaseName.
                if (builder.TryGetValue(IMPORT_TYPE, out object importType) && importType.ToString() == "Manual")
                {
                    string manifest;
                    try
                    {
                        manifest = System.IO.File.ReadAllText(builder[MANIFEST_PATH].ToString());
                    }
                    catch (System.Exception e) when (e is System.IO.FileNotFoundException || e is System.IO.DirectoryNotFoundException)
                    {
                        throw new DBTException("Could not find specified manifest.json file.");
                    }
                    string catalog;
                    try
                    {
                        object testObject;
                        // With no catalog path the catalog is an empty string rather than an
                        // error.
                        catalog = builder.TryGetValue(CATALOG_PATH, out testObject) ? System.IO.File.ReadAllText(testObject.ToString()) : string.Empty;
                    }
                    catch (System.Exception e) when (e is System.IO.FileNotFoundException || e is System.IO.DirectoryNotFoundException)
                    {
                        throw new DBTException("Could not find specified catalog.json file.");
                    }

                    result = new DBTPackage(manifest, catalog);
                }
                else
                {
                    // No file is read on this path; DatabaseName is passed whole to the
                    // single-argument package constructor.
                    result = new DBTPackage(tryConnectionParameters.DatabaseName);
                }

                // A package with warnings is still returned, flagged IsWarning, rather than
                // treated as a failure.
                if (result.HasWarnings)
                {
                    return new ConnectionResult(null, result.WarningMessage, result)
                    {
                        IsWarning = true
                    };
                }

                return new ConnectionResult(null, "OK", result);
            }
            catch (DBTException ex)
            {
                return new ConnectionResult(ex, ex.Message);
            }
        }

        public Task<ConnectionResult> TryConnectionAsync(TryConnectionParameters tryConnectionParameters)
        {
            // The check runs to completion on the calling thread before the task is returned, so
            // awaiting it gives no concurrency.
            return Task.FromResult(TryConnection(tryConnectionParameters));
        }
    }
}
