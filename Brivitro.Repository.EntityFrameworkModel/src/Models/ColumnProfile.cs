/*
 * Stores one profile entry for a column: a type, group label, numeric minimum and maximum,
 * optional sort position, a row count and a source, with audit metadata.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models;

public class ColumnProfile : IMetadata
{
    public int ValueId { get; set; }

    public int ColumnId { get; set; }

    public string Type { get; set; }

    public string GroupLabel { get; set; }

    public double ValueMin { get; set; }

    public double ValueMax { get; set; }

    public int? ValueSort { get; set; }

    public int RowCount { get; set; }

    public string Source { get; set; }

    public DateTime CreationDate { get; set; }
    public string CreatedBy { get; set; }

    public DateTime LastModificationDate { get; set; }
    public string ModifiedBy { get; set; }

    /// <summary>
    /// Profiled column, paired with ColumnId.
    /// </summary>
    public virtual Columns Column { get; set; }
}
