/*
 * Adds per-property validation to an imported key-column row so a DevExpress grid can mark cells.
 * Errors are gathered in PropertyErrors through SetError and read back by the grid through
 * GetPropertyError, while Icon reports the row's overall state.
 */
using DevExpress.XtraEditors.DXErrorProvider;
using Brivitro.App.UserControls.InterfaceTables.Helpers;
using Brivitro.App.UserControls.InterfaceTables.Model.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Drawing;

namespace Brivitro.App.UserControls.InterfaceTables.Model
{
    public class ImportTablesKeysColumnsModel : ImportTablesKeysColumns, IDXDataErrorInfo, IPropertyErrors
    {
        /// <summary>
        /// Browsable(false) hides the list from property-descriptor binding so it does not show up
        /// as a grid column; it must be assigned a list before SetError is called.
        /// </summary>
        [Browsable(false)]
        public List<PropertyError> PropertyErrors { get; set; }

        public Image Icon => InterfaceTablesHelper.GetValidationIcon(this);

        public void GetPropertyError(string propertyName, ErrorInfo info)
        {
            var propertyError = PropertyErrors?.FirstOrDefault(propertyError => propertyError.PropertyName == propertyName);
            if (propertyError == null)
            {
                return;
            }

            info.ErrorText = propertyError.ErrorText.ToString();
            info.ErrorType = propertyError.ErrorType;
        }

        /// <summary>
        /// This is left empty, so no row-level error is ever reported, only per-cell ones.
        /// </summary>
        public void GetError(ErrorInfo info)
        {
        }

        public void SetError(string propertyName, string errorText, ErrorType errorType = ErrorType.Critical)
        {
            var propertyError = InterfaceTablesHelper.GetOrCreatePropertyError(PropertyErrors, propertyName);
            propertyError.ErrorText.AppendLine(errorText);
            propertyError.ErrorType = errorType;
        }
    }
}
