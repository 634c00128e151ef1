namespace Brivitro.App.UserControls.PanelControls;

using DevExpress.Data.Filtering;
using DevExpress.Utils.Filtering;
using DevExpress.Utils.Filtering.Internal;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Helper class for <see cref="GridExcelPopup"/> or its components.
/// </summary>
public static class ExcelPopupHelper
{
    /// <summary>
    /// Helps with <see cref="GridView.FilterPopupExcelQueryFilterCriteria"/> call
    /// to correctly <see cref="FilterValuesPopup.Values"/> <see cref="GridView.ActiveFilterCriteria"/>
    /// </summary>
    /// <param name="e"><see cref="GridView.FilterPopupExcelQueryFilterCriteria"/> argument.</param>
    /// <param name="operandProperty">Filtered column name.</param>
    public static void PrepareFilterCriteriaFromValues(FilterPopupExcelQueryFilterCriteriaEventArgs e, string operandProperty)
    {
        // The popup value may be a list of objects or of strings; objects are turned into strings,
        // and nulls stay null. If it is neither, values is null and the Select below throws.
        IEnumerable<string> values =
            (e.Value as ICollectionValueViewModel<object>)?.Values?.Select(x => x?.ToString())?? 
            (e.Value as ICollectionValueViewModel<string>)?.Values;
        var property = new OperandProperty(operandProperty);
        // Each picked value becomes a Contains on the column, so "ab" also matches "xabc", not
        // only equal cells.
        var operators = values.Select(x => new FunctionOperator(FunctionOperatorType.Contains,
            new CriteriaOperator[] { property, x }));
        // The Contains operators are joined with Or, so a row matches when it holds any picked
        // value.
        e.FilterCriteria = CriteriaOperator.Or(operators);
        
    }

    /// <summary>
    /// Helps with correctly displaying <see cref="GridView.ActiveFilterCriteria"/>
    /// in <see cref="FilterValuesPopup"/> controls.
    /// </summary>
    /// <param name="e"><see cref="GridView.FilterPopupExcelParseFilterCriteria"/> argument.</param>
    public static void ReverseFilterCriteriaToOperandValues(FilterPopupExcelParseFilterCriteriaEventArgs e)
    {
        // A single picked value comes back as a lone FunctionOperator rather than a group; its
        // second operand is the value.
        if (e.FilterCriteria is FunctionOperator operatorCriteria)
        {
            // Operand 1 must be an OperandValue, as built by PrepareFilterCriteriaFromValues;
            // other criteria shapes throw here.
            object value = ((OperandValue)operatorCriteria.Operands[1]).Value;
            e.SetValue(value);
        }
        else if (e.FilterCriteria is GroupOperator groupOperator)
        {
            // Only function operands are read back; other operands in the group are dropped from
            // the popup.
            var values = groupOperator.Operands.OfType<FunctionOperator>().Select(x => ((OperandValue)x.Operands[1]).Value);
            e.SetValues(values.ToArray());
        }
    }
}
