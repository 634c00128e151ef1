/*
 * Grid column names used for Excel export. Refer to these constants rather than to names guessed
 * from them, because several values differ from their constant names.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.App.UserControls.PanelControls;

public static class GridExcelExportColumnsDefinitions
{
    public const string NAME_TABLE_COLUMNS_GRID_COLUMN = "nameTableColumnsGridColumn";
    public const string JOIN_GRID_COLUMN = "joinGridColumn";
    public const string COLUMNS_TABLE_CONSTRAINTS_GRID_COLUMN = "columnsTableConstraintsGridColumn";
    public const string NAME_GRID_COLUMN = "nameGridColumn";
    public const string LOOKUP_VALUE_GRID_COLUMN = "lookupValueGridColumn";
    /// <summary>
    /// This value does not follow the constant's name, so search by the value when tracing the
    /// column.
    /// </summary>
    public const string ELEMENT_DATA_LINKS_GRID_COLUMN = "elementSolmeTraGridColumn";
    public const string LINKED_TERMS_GRID_COLUMN = "linkedTermsGridColumn";
    public const string BUSINESS_DOMAINS_GRID_COLUMN = "businessAreasAndDomainsGridColumn";
    public const string DATA_DOMAINS_GRID_COLUMN = "dataAreasAndDomainsGridColumn";
    public const string REFERENCED_TABLES_GRID_COLUMN = "referencesTableColumnsGridColumn";
}
