/*
 * Keeps a settable list of property errors. SetError takes a property name and text, and its type
 * defaults to Critical.
 */
using DevExpress.XtraEditors.DXErrorProvider;
using System.Collections.Generic;

namespace Brivitro.App.UserControls.InterfaceTables.Model.Interfaces;

public interface IPropertyErrors
{
    List<PropertyError> PropertyErrors { get; set; }
    void SetError(string propertyName, string errorText, ErrorType errorType = ErrorType.Critical);
}
