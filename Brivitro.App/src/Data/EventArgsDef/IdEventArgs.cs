/*
 * Event data for a database id; the parameterless constructor leaves DatabaseId null.
 */
namespace Brivitro.App.Data.EventArgsDef;

using System;
public class IdEventArgs : EventArgs
{
    #region Public properties

    public IdEventArgs() { }
    public IdEventArgs(int databaseId)
    {
        DatabaseId = databaseId;
    }

    public int? DatabaseId { get; set; }

    #endregion

}
