/*
 * Event data naming an object by database id and object id; the parameterless constructor leaves
 * both at zero.
 */
namespace Brivitro.App.Data.EventArgsDef;

using System;
public class ObjectEventArgs: EventArgs
{
    #region Public properties
    public ObjectEventArgs() { }
    public ObjectEventArgs(int databaseId, int objectId)
    {
        DatabaseId = databaseId;
        ObjectId = objectId;
    }

    public int DatabaseId { get; set; }
    public int ObjectId { get; set; }

    #endregion

}
