/*
 * One custom field entry: its name, whether it is checked, and the value to update it to.
 */
namespace Brivitro.Data.Base.Commands.Parameters.Types;

public class CustomFieldModel
{
    public string FieldName { get; set; }
    public bool IsFieldChecked { get; set; }
    public string FieldUpdateTo { get; set; }
}
