/*
 * Shared helpers for the import row models: length limits as constants, a lookup that keeps one
 * error entry per property name in a list, and a choice of status icon from a row's error list.
 * Models call GetOrCreatePropertyError when recording an error and GetValidationIcon for their
 * Icon column, so the icon reflects whatever errors have been recorded up to that read.
 */
using DevExpress.XtraEditors.DXErrorProvider;
using Brivitro.App.UserControls.InterfaceTables.Model;
using Brivitro.App.UserControls.InterfaceTables.Model.Interfaces;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Brivitro.App.UserControls.InterfaceTables.Helpers
{
    public static class InterfaceTablesHelper
    {
        /// <summary>
        /// These are fixed character-count limits made public for callers; nothing in this class
        /// reads them.
        /// </summary>
        public const int MAX_DATABASE_NAME_LENGTH = 500;
        public const int MAX_OBJECT_NAME_LENGTH = 500;
        public const int MAX_OBJECT_SCHEMA_LENGTH = 500;
        public const int MAX_OBJECT_TYPE_LENGTH = 100;
        public const int MAX_OBJECT_SUBTYPE_LENGTH = 100;
        public const int MAX_LANGUAGE_LENGTH = 100;
        public const int MAX_FUNCTION_TYPE_LENGTH = 100;
        public const int MAX_EXTERNAL_ID_LENGTH = 850;
        public const int MAX_URL_LENGTH = 2000;
        public const int MAX_UK_PK_KEY_TYPE_LENGTH = 10;
        public const int MAX_COLUMN_PATH_LENGTH = 500;
        public const int MAX_COLUMN_ITEM_TYPE_LENGTH = 100;
        public const int MAX_DATATYPE_LENGTH = 250;
        public const int MAX_DATA_LENGTH_LENGTH = 50;
        public const int MAX_PARAMETER_MODE_LENGTH = 10;
        public const int MAX_SQL_DIALECT_LENGTH = 25;
        public const int MAX_PROCESS_NAME_LENGTH = 500;
        public const int MAX_TRIGGER_TYPE_LENGTH = 100;
        public const int MAX_PROCESS_EXTERNAL_ID = 1000;

        public static PropertyError GetOrCreatePropertyError(this List<PropertyError> propertyErrors, string propertyName)
        {
            // The search is linear by exact, case-sensitive name; the list must not be null,
            // because FirstOrDefault throws on a null source.
            var propertyError = propertyErrors.FirstOrDefault(x => x.PropertyName == propertyName);
            if (propertyError != null)
            {
                return propertyError;
            }

            // The new entry is added to the caller's list, so a later call with the same name
            // returns this same object and its text keeps growing.
            propertyError = new PropertyError() { PropertyName = propertyName };
            propertyErrors.Add(propertyError);
            return propertyError;
        }

        public static Image GetValidationIcon(IPropertyErrors propertyErrorsObject)
        {
            // There are three outcomes: a null object or null list gives a blank image, a list
            // with any entries gives the critical error icon, and an empty list gives the green
            // check.
            if (propertyErrorsObject?.PropertyErrors == null)
            {
                return Brivitro.Resources.Resources.empty_image;
            }

            if (propertyErrorsObject.PropertyErrors.Any())
            {
                return DXErrorProvider.GetErrorIconInternal(ErrorType.Critical);
            }

            return Brivitro.Resources.Resources.check_green_16;
        }
    }
}
