/*
 * Status values for bulk-added columns; numbering follows declaration order from 0, so Insert is
 * the default.
 */
namespace Brivitro.App.Tools
{
    public enum BulkAddColumnStatusEnum
    {
        Insert,
        DBMSUpdate,
        UserUpdate,
        None
    }
}
