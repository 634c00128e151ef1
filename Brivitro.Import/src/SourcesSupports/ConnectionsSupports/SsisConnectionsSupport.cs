/*
 * Tests SSIS sources in three modes chosen by the enum name in Param1: a single DTSX package file,
 * a project deployment file, or a SQL Server catalog. In the file modes, the file at Param2 is
 * loaded into a parsed package or project object, and that object is returned as the connection.
 * In the SQL Server mode, the work is delegated to SqlServerConnectionsSupport, and servers whose
 * major version is below 13 are then rejected. The sync and async tests follow the same flow; the
 * async one differs only in reading the DTSX text and opening the SQL connection asynchronously
 * with the cancellation token. Connection strings are built by the SQL Server support.
 */
using Brivitro.Import.Models;
using Brivitro.Import.SourcesSupports.Interfaces;
using Brivitro.Shared.Enums;
using System;
using System.IO;
using System.Threading.Tasks;

namespace Brivitro.Import.SourcesSupports.ConnectionsSupports;

public class SsisConnectionsSupport : IConnectionsSupport
{
    /// <summary>
    /// Does nothing for any mode, including the SQL Server connection that the SQLServer mode
    /// returns.
    /// </summary>
    public void CloseConnection(object connection)
    {
    }

    public string GetConnectionString(ConnectionStringParameters parameters)
    {
        if (parameters == null)
            throw new ArgumentException("Connection parameters object cannot be null.");
        // Param1 is read here as a SQL Server connection mode, while TryConnection reads its own
        // parameters' Param1 as the SSIS connection type.
        var connectionMode = SqlServerConnectionModeEnum.StringToTypeOrDefault(parameters.Param1);
        return SqlServerConnectionsSupport.GetConnectionString(parameters.ApplicationName, parameters.Database, parameters.Host, parameters.Login, parameters.Password, parameters.Port,
            parameters.AuthenticationType, connectionMode, parameters.WithPooling, parameters.WithDatabase);
    }

    /// <summary>
    /// Handles that ones of type: <see cref="SSISConnectionTypeEnum.SSISConnectionType.DtsxPackagesFile"/>, <see cref="SSISConnectionTypeEnum.SSISConnectionType.ProjectDeploymentFile"/> and <see cref="SSISConnectionTypeEnum.SSISConnectionType.SQLServer"/>.
    /// </summary>
    public ConnectionResult TryConnection(TryConnectionParameters parameters)
    {
        try
        {
            // Enum.TryParse also accepts numeric strings, so a number that matches no member
            // parses successfully and reaches the default branch. A string that does not parse at
            // all throws ArgumentException, which the catch below turns into a failed result.
            if (Enum.TryParse(parameters.Param1, out SSISConnectionTypeEnum.SSISConnectionType type))
            {
                object retValue = null;

                switch (type)
                {
                    case SSISConnectionTypeEnum.SSISConnectionType.DtsxPackagesFile:
                        // A missing file throws here so that the general catch turns it into a
                        // failed result with the message "File not found.".
                        if(!File.Exists(parameters.Param2))
                        {
                            throw new FileNotFoundException("File not found.");
                        }
                        var package = new Brivitro.SSISConnector.DtsxParser.Package();
                        string packageContent = File.ReadAllText(parameters.Param2);
                        package.LoadFromDtsx(packageContent);
                        retValue = package; break;
                    case SSISConnectionTypeEnum.SSISConnectionType.ProjectDeploymentFile:
                        if(!File.Exists(parameters.Param2))
                        {
                            throw new FileNotFoundException("File not found.");
                        }
                        var project = new Brivitro.SSISConnector.Project();
                        project.LoadFromDeploymentFile(parameters.Param2);
                        retValue = project; break;
                    case SSISConnectionTypeEnum.SSISConnectionType.SQLServer:
                        // Param1 and Param2 are not used in this mode; the caller's connection
                        // string builder supplies everything.
                        var connectionResults = SqlServerConnectionsSupport.TryConnection(parameters.ConnectionStringBuilder);
                        if (!connectionResults.IsSuccess)
                        {
                            // The failed connection's message is rethrown so that it becomes the
                            // message of this result.
                            throw new Exception(connectionResults.Message);
                        }
                        retValue = connectionResults.Connection;
                        // Major versions below 13 are refused with a message that points the user
                        // to the two file-based import types.
                        var version = Import.SourcesSupports.DatabasesSupports.SsisDatabasesSupport.GetVersion(retValue).Version;
                        if (version < 13)
                            throw new Exception("Downloading SSIS packages from SQL Server is supported only on SQL Server 2016 and newer versions. Please use ISPAC project deployment file or DTSX package file import types.");
                        break;
                    default:
                        retValue = null; break;
                }                
                // Success carries the loaded package, project or SQL connection; in the default
                // branch it carries null.
                return new ConnectionResult(null, null, retValue);
            }
            else
            {
                throw new ArgumentException($"Unknown SSISConnectionType value: {parameters.Param1}");
            }
        }
        catch (System.IO.InvalidDataException ex)
        {
            // This catch must stay above the general one, or file-format errors would lose their
            // fixed message.
            return new ConnectionResult(ex, "Wrong file format!");
        }
        catch (Exception ex)
        {
            return new ConnectionResult(ex, ex.Message);
        }
    }

    /// <summary>
    /// Handles that ones of type: <see cref="SSISConnectionTypeEnum.SSISConnectionType.DtsxPackagesFile"/>, <see cref="SSISConnectionTypeEnum.SSISConnectionType.ProjectDeploymentFile"/> and <see cref="SSISConnectionTypeEnum.SSISConnectionType.SQLServer"/>.
    /// </summary>
    public async Task<ConnectionResult> TryConnectionAsync(TryConnectionParameters parameters)
    {
        try
        {
            // Same flow as TryConnection; a change to one branch normally needs the same change in
            // the other method.
            if (Enum.TryParse(parameters.Param1, out SSISConnectionTypeEnum.SSISConnectionType type))
            {
                object retValue = null;

                switch (type)
                {
                    case SSISConnectionTypeEnum.SSISConnectionType.DtsxPackagesFile:
                        if (!File.Exists(parameters.Param2))
                        {
                            throw new FileNotFoundException("File not found.");
                        }
                        var package = new Brivitro.SSISConnector.DtsxParser.Package();
                        // The cancellation token reaches only this file read and the SQL
                        // connection; project loading below takes no token.
                        string packageContent = await File.ReadAllTextAsync(parameters.Param2, parameters.CancellationToken);
                        package.LoadFromDtsx(packageContent);
                        retValue = package; break;
                    case SSISConnectionTypeEnum.SSISConnectionType.ProjectDeploymentFile:
                        if (!File.Exists(parameters.Param2))
                        {
                            throw new FileNotFoundException("File not found.");
                        }
                        var project = new Brivitro.SSISConnector.Project();
                        project.LoadFromDeploymentFile(parameters.Param2);
                        retValue = project; break;
                    case SSISConnectionTypeEnum.SSISConnectionType.SQLServer:
                        // Connection failures and server versions are handled exactly as in the
                        // sync path.
                        var connectionResults = await SqlServerConnectionsSupport.TryConnectionAsync(parameters.ConnectionStringBuilder, parameters.CancellationToken);
                        if (!connectionResults.IsSuccess)
                        {
                            throw new Exception(connectionResults.Message);
                        }
                        retValue = connectionResults.Connection;
                        var version = Import.SourcesSupports.DatabasesSupports.SsisDatabasesSupport.GetVersion(retValue).Version;
                        if (version < 13)
                            throw new Exception("Downloading SSIS packages from SQL Server is supported only on SQL Server 2016 and newer versions. Please use ISPAC project deployment file or DTSX package file import types.");
                        break;
                    default:
                        retValue = null; break;
                }
                return new ConnectionResult(null, null, retValue);
            }
            else
            {
                throw new ArgumentException($"Unknown SSISConnectionType value: {parameters.Param1}");
            }
        }
        catch (System.IO.InvalidDataException ex)
        {
            return new ConnectionResult(ex, "Wrong file format!");
        }
        catch (Exception ex)
        {
            return new ConnectionResult(ex, ex.Message);
        }
    }
}
