/*
 * Turns an app's table association into a relation-synchronization record. The Fk table and column
 * become the referencing side, and the Pk table and column the referenced side. Both sides are
 * placed in the same database. Schemas, rules and description are empty, and the ordinal position
 * is 0.
 */
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Tables.Relations;
using Brivitro.QlikSenseConnector.Models.QlikSenseObjects;
using System.Collections.Generic;

namespace Brivitro.QlikSenseConnector.Models;

public class RelationSynchronizationForQlikSenseObject : RelationSynchronizationObject
{
    public RelationSynchronizationForQlikSenseObject(AppTableAssociationItem apptableAssociation, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields, string databaseName)
    {
        this.FkTableDatabaseName = databaseName;
        this.RefTableDatabaseName = databaseName;
        this.ObjectsToLoadCustomFields = objectsToLoadCustomFields;
        Initialize(apptableAssociation);
    }

    void Initialize(AppTableAssociationItem appTableAssociation)
    {
        this.Name = appTableAssociation.AssociationName;
        this.FkTableName = appTableAssociation.FkTable;
        this.FkTableSchema = string.Empty;
        this.FkColumn = appTableAssociation.FkTableColumn;
        this.RefTableName = appTableAssociation.PkTable;
        this.RefTableSchema = string.Empty;
        this.RefColumn = appTableAssociation.PkTableColumn;
        this.OrdinalPosition = 0;
        this.Description = string.Empty;
        this.UpdateRule = string.Empty;
        this.DeleteRule = string.Empty;
        base.Initialize();
    }
}
