/*
 * Supplies DevExpress editor validation for a connection detail row: the Property value must be
 * non-empty and must not duplicate another row, checked in that order so an empty name reports
 * only the first error.
 */
using DevExpress.XtraEditors.DXErrorProvider;

namespace Brivitro.Model.Data.LinkedSources
{
    public class ConnectionDetailRow : ConnectionDetailRowBase, IDXDataErrorInfo
    {
        #region Validation

        void IDXDataErrorInfo.GetPropertyError(string propertyName, ErrorInfo info)
        {
            if (propertyName == nameof(Property))
            {
                if (string.IsNullOrEmpty(Property))
                {
                    info.ErrorText = "The property name must be set";
                    return;
                }

                // A non-null DuplicateRow marks this row's property name as clashing with another
                // row.
                if (DuplicateRow != null)
                {
                    info.ErrorText = "The property name must be unique";
                    return;
                }
            }
        }

        /// <summary>
        /// Row-level validation adds no errors; only the Property cell is checked.
        /// </summary>
        void IDXDataErrorInfo.GetError(ErrorInfo info)
        {
            // nothing
        }

        #endregion Validation
    }
}
