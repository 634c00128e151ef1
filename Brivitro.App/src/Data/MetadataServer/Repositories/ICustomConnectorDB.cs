/*
 * Declares the custom-connector repository contract over the CustomConnectors entity. Each
 * connector is passed as a byte array document with a name and a type, and connectors can be read
 * by id, by name or all at once.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Brivitro.App.Data.General.Results;
using Brivitro.App.Documentation;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Model.Data.CustomConnectors;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.App.Data.MetadataServer.Repositories;

public interface ICustomConnectorDB : IRepository<CustomConnectors>
{
    /// <summary>
    /// Creation reports its outcome as a BaseResult wrapping a nullable int, while the update and
    /// delete members return only bool.
    /// </summary>
    BaseResult<int?> CreateCustomConnector(byte[] document, string name, string type);
    bool DeleteCustomConnectors(IEnumerable<int> customConnectorIds, Form owner = null);
    bool DeleteLocalCustomConnectorsUsages(string customConnectorFilePath, Form owner = null);
    CustomConnectorObject GetCustomConnectorById(int customConnectorId);
    CustomConnectorObject GetCustomConnectorByName(string name);
    List<CustomConnectorObject> GetCustomConnectors();
    bool UpdateCustomConnector(int customConnectorId, byte[] document, string name, string type, Form owner = null);
}
