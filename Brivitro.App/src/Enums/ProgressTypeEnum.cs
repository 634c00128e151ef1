/*
 * Scope of a progress run: all documentations, tables and columns, or one selected custom field.
 */
namespace Brivitro.App.Enums
{
    public enum ProgressTypeEnum
    {
        AllDocumentations,
        TablesAndColumns,
        SelectedCustomField
    }
}
