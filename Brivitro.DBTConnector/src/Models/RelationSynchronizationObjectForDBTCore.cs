/*
 * Builds a single-column relation entry from a Relationship, with the FK node as the referencing
 * table and the PK node as the referenced one.
 */
using System.Collections.Generic;

using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Tables.Relations;

namespace Brivitro.DBTConnector.Models;

public class RelationSynchronizationObjectForDBTCore : RelationSynchronizationObject
{
    public RelationSynchronizationObjectForDBTCore(Relationship data, IEnumerable<SynchronizeCustomFieldData> 
        objectsToLoadCustomFields)
    {
        ObjectsToLoadCustomFields = objectsToLoadCustomFields;
        Initialize(data);
    }

    public void Initialize(Relationship data)
    {
        FkTableName = data.FKNode.Name;
        FkColumn = data.FKColumnName;
        FkTableSchema = data.FKNode.Schema;

        RefTableName = data.PKNode.Name;
        RefColumn = data.PKColumnName;
        RefTableSchema = data.PKNode.Schema;

        // For example, orders.customer_id referencing customers.id gives
        // "orders.customer_id_customers.id".
        Name = FkTableName + "." + FkColumn + "_" + RefTableName + "." + RefColumn;
        // Always 1, because each relation covers exactly one column pair.
        OrdinalPosition = 1;

        Initialize();
    }
}
