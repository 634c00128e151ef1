/*
 * Selectable column contract with an id and a nullable parent id.
 */
namespace Brivitro.App.Tools;

public interface ISelectableColumn
{
    bool Selected { get; set; }
    int ColumnId { get; }
    int? ParentId { get; }
}
