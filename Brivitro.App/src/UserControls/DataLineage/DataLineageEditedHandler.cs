/*
 * Delegate type for data-lineage edit notifications; it takes no arguments and returns nothing.
 */
namespace Brivitro.App.UserControls.DataLineage;

public delegate void DataLineageEditedHandler();
