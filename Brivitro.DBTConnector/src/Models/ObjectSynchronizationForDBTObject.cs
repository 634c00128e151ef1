/*
 * Converts a Node into a synchronization object: every dbt object is stored with type VIEW and its
 * materialization as subtype, with no create date.
 */
using System;

using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Model.Data.Object;
using Brivitro.Shared.Enums;

namespace Brivitro.DBTConnector.Models;

public class ObjectSynchronizationForDBTObject : ObjectSynchronizationObject, IInitializable
{
    public ObjectSynchronizationForDBTObject(Node data, string databaseName)
    {
        DatabaseName = databaseName;
        Initialize(data);
    }

    public void Initialize(Node data)
    {
        Name = data.Name;
        Schema = data.Schema;
        Type = "VIEW";
        Subtype = data.GetViewType();
        Description = data.Description;
        Definition = data.ScriptSQL;
        ModifyDate = data.ModifyDate;
        CreateDate = null;
        FunctionType = null;

        // Runs only after every field is set, including DatabaseName, which the constructor
        // assigns first.
        base.Initialize();
    }
}
