/*
 * Adds per-property error storage to an imported linked-source row, so a DevExpress editor can
 * show cell errors. Validation writes through SetError, and the editor reads through
 * GetPropertyError via IDXDataErrorInfo.
 */
using Brivitro.App.UserControls.InterfaceTables.Helpers;
using Brivitro.App.UserControls.InterfaceTables.Model.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using DevExpress.XtraEditors.DXErrorProvider;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace Brivitro.App.UserControls.InterfaceTables.Model
{
    public class ImportLinkedSourcesModel : ImportLinkedSources, IDXDataErrorInfo, IPropertyErrors
    {
        [Browsable(false)]
        public List<PropertyError> PropertyErrors { get; set; }
        public Image Icon => InterfaceTablesHelper.GetValidationIcon(this);

        public void GetPropertyError(string propertyName, ErrorInfo info)
        {
            var properyError = PropertyErrors?.FirstOrDefault(propertyError => propertyError.PropertyName == propertyName);
            // Returns early on a null list or a missing name, leaving info untouched; the first
            // entry with a matching name is used.
            if (properyError == null) return;

            info.ErrorText = properyError.ErrorText.ToString();
            info.ErrorType = properyError.ErrorType;
        }

        /// <summary>
        /// Unused, because errors should be associated with properties, not whole object
        /// </summary>
        public void GetError(ErrorInfo info)
        {
            // not used
        }


        public void SetError(string propertyName, string errorText, ErrorType errorType = ErrorType.Critical)
        {
            // Repeated calls for one property stack their messages as separate lines, and the
            // final call's ErrorType replaces earlier ones.
            var propertyError = PropertyErrors.GetOrCreatePropertyError(propertyName);

            propertyError.ErrorText.AppendLine(errorText);
            propertyError.ErrorType = errorType;
        }
    }
}
