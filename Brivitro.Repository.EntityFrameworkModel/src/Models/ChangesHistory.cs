/*
 * Logs one change: the table, column and row id it touched, the value in raw and plain form, when
 * it happened, and the optional user, product and client version behind it, plus optional database
 * and source ids and its own creation audit fields.
 */
namespace Brivitro.Repository.EntityFrameworkModel.Models;

public class ChangesHistory 
{
    public int ChangesHistoryId { get; set; }

    public int? DatabaseId { get; set; }

    public string Table { get; set; }

    public string Column { get; set; }

    public int RowId { get; set; }

    public string Value { get; set; }

    public string ValuePlain { get; set; }

    public DateTime Datetime { get; set; }

    public int? UserId { get; set; }

    public string Product { get; set; }

    public string ClientVersion { get; set; }

    public int? SourceId { get; set; }

    public DateTime CreationDate { get; set; }
    public string CreatedBy { get; set; }
}
