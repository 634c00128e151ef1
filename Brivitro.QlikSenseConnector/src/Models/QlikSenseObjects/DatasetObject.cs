/*
 * Common dataset model built either from an API dataset entry or from an engine folder item under
 * a connection. Two instances are equal when their ExternalId values match, so sets and
 * dictionaries merge datasets by that id alone.
 */
using System;
using QlikItem = Qlik.Engine.FolderItem;

namespace Brivitro.QlikSenseConnector.Models.QlikSenseObjects;

public class DatasetObject
{
    public string Name { get; set; }
    public string Description { get; set; }
    public string ExternalId { get; set; }

    public DateTime? CreateDate { get; set; }
    public DateTime? ModifyDate { get; set; }

    public DatasetObject(DataSetItem dataSetItem)
    {
        this.Name = dataSetItem.Name;
        this.Description = dataSetItem.Description;
        this.ExternalId = dataSetItem.Id;
        this.CreateDate = dataSetItem.CreatedAt;
        this.ModifyDate = dataSetItem.UpdatedAt;
    }

    public DatasetObject(QlikItem folderItem, string connectionId)
    {
        this.Name = folderItem.Name;
        // Folder items get a composite id, for example connection "c1" and item "Sales" give
        // "c1:Sales"; description and dates stay null.
        this.ExternalId = $"{connectionId}:{folderItem.Name}";
    }

    /// <summary>
    /// Requires the exact same runtime type and compares ExternalId only, ignoring name,
    /// description and dates.
    /// </summary>
    public override bool Equals(object obj)
    {
        if (obj == null || GetType() != obj.GetType())
        {
            return false;
        }
        var f = (DatasetObject)obj;
        return ExternalId == f.ExternalId;
    }

    public override int GetHashCode()
    {
        // Hashing requires a non-null ExternalId.
        return ExternalId.GetHashCode();
    }
}
