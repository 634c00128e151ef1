namespace Brivitro.TableauConnector.Models
{
    /// <summary>
    /// A table that knows the database it is read from.
    /// </summary>
    public interface ITableWithDatabase
    {
        string Id { get; }

        Database Database { get; set; }
    }
}
