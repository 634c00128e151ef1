/*
 * Reads and writes custom connector records by handing each call to
 * Commands.Select.CustomConnectors for reads and Commands.Manipulation.CustomConnectors for
 * writes, not to the context given to the base repository. Reads are not wrapped in try/catch, so
 * their exceptions reach the caller. Update and delete methods catch any exception, pass it with a
 * message and the optional owner form to GeneralExceptionHandling.Handle, and return false. Create
 * instead returns the exception inside a BaseResult for the caller to inspect.
 */
using Brivitro.App.Tools.Exceptions;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Model.Data.CustomConnectors;
using Brivitro.App.Data.General.Results;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Brivitro.App.Data.MetadataServer.Repositories;

public sealed class CustomConnectorDB : Repository<CustomConnectors>, ICustomConnectorDB
{
    public CustomConnectorDB(RepositoryDbContext context) : base(context)
    {
    }

    public CustomConnectorObject GetCustomConnectorById(int customConnectorId)
    {
        return Commands.Select.CustomConnectors.GetCustomConnector(customConnectorId);
    }

    public CustomConnectorObject GetCustomConnectorByName(string name)
    {
        return Commands.Select.CustomConnectors.GetCustomConnectorByName(name);
    }

    public List<CustomConnectorObject> GetCustomConnectors()
    {
        return Commands.Select.CustomConnectors.GetCustomConnectors();
    }

    /// <summary>
    /// Owner defaults to null and is used only when reporting a failure.
    /// </summary>
    public bool UpdateCustomConnector(int customConnectorId, byte[] document, string name, string type,
        Form owner = null)
    {
        try
        {
            Commands.Manipulation.CustomConnectors.UpdateCustomConnector(customConnectorId, document, name, type);
            return true;
        }
        catch (Exception ex)
        {
            GeneralExceptionHandling.Handle(ex, "Error while updating custom connector", owner);
            return false;
        }
    }

    public bool DeleteCustomConnectors(IEnumerable<int> customConnectorIds, Form owner = null)
    {
        // A null id list counts as nothing to delete and reports success without calling the
        // command; an empty list is still passed on.
        if (customConnectorIds is null)
        {
            return true;
        }

        try
        {
            Commands.Manipulation.CustomConnectors.DeleteCustomConnectors(customConnectorIds);
            return true;
        }
        catch (Exception ex)
        {
            GeneralExceptionHandling.Handle(ex, "Error while deleting custom connectors", owner);
            return false;
        }
    }

    public bool DeleteLocalCustomConnectorsUsages(string customConnectorFilePath,
        Form owner = null)
    {
        // As with the id list, a null path counts as success and no command is run.
        if (customConnectorFilePath is null)
        {
            return true;
        }

        try
        {
            Commands.Manipulation.CustomConnectors.DeleteLocalCustomConnectorsUsages(customConnectorFilePath);
            return true;
        }
        catch (Exception ex)
        {
            GeneralExceptionHandling.Handle(ex, "Error while deleting local custom connector usages", owner);
            return false;
        }
    }

    public BaseResult<int?> CreateCustomConnector(byte[] document, string name, string type)
    {
        // Declared before the try so the catch can build its result from it; if the create command
        // throws, that result carries a null id.
        int? customConnectorId = null;
        try
        {
            customConnectorId = Commands.Manipulation.CustomConnectors.CreateCustomConnector(document, name, type);
            return new BaseResult<int?>(customConnectorId);
        }
        catch (Exception ex)
        {
            // Unlike the bool methods, this failure is not passed to GeneralExceptionHandling, so
            // the caller must check Exception on the result.
            return new BaseResult<int?>(customConnectorId) { Exception = ex };
        }
    }
}
