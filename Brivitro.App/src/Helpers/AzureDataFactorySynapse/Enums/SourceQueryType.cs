/*
 * Source query kinds; Table is pinned to 0, so the rest follow as 1 to 4.
 */
namespace Brivitro.App.Helpers.AzureDataFactorySynapse.Enums;

public enum SourceQueryType
{
    Table = 0,
    StoredProcedure,
    Query,
    Unknown,
    None,
}
