/*
 * Holds a column's custom field update. The constructor starts Fields as an empty list, and
 * FieldsForSaving filters that list to the entries worth writing.
 */
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Data.Base.Commands.Parameters.Types;

public class ClassificatorUpdateModel
{
    public int ColumnId { get; set; }
    public List<CustomFieldModel> Fields { get; private set; }
    public int DatabaseId { get; set; }

    /// <summary>
    /// The filter is evaluated when enumerated, so it reflects Fields at that moment. It skips null
    /// entries, unchecked entries and entries with an empty name.
    /// </summary>
    public IEnumerable<CustomFieldModel> FieldsForSaving => Fields?.Where(x => x?.IsFieldChecked == true && !string.IsNullOrEmpty(x?.FieldName));

    public ClassificatorUpdateModel()
    {
        Fields = new List<CustomFieldModel>();
    }
}
