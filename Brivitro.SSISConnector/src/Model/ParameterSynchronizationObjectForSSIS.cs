/*
 * Turns package variables and package parameters into parameter synchronization records attached
 * to the package. Each record gets the mode Variable or Parameter and the position the caller
 * gives. GetDataType turns the numeric data type code into a type name. The item's value is copied
 * into every custom field slot listed by GetFieldIdList.
 */
using System;
using System.Collections.Generic;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Procedures.Parameters;
using Brivitro.Shared.Enums;
using Brivitro.SSISConnector.DtsxParser;
using Brivitro.SSISConnector.DtsxParser.XmlModels;

namespace Brivitro.SSISConnector.Model
{
    public class ParameterSynchronizationObjectForSSIS : ParameterSynchronizationObject
    {

        public ParameterSynchronizationObjectForSSIS(DtsxParser.Variable variable, Package package, int position, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields, string databaseName)
        {
            DatabaseName = databaseName;
            // Uses Name directly rather than GetName, so the 500-character cut is not applied
            // here.
            ProcedureName = package.Name;
            Name = variable.Name;
            ParameterMode = "Variable";
            Position = position;
            Datatype = GetDataType(variable.DataType);
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            ObjectObjectType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Synonym);
            foreach (var field in GetFieldIdList())
            {
                // Field ids are 1-based: id 3 fills Fields[2], while id 0 or an id past the end of
                // Fields is skipped.
                var index = field - 1;
                if (index >= 0 && index < Fields.Length)
                    Fields[index] = variable.Value;
            }
        }
        public ParameterSynchronizationObjectForSSIS(PackageParameter param, Package package, int position, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields, string databaseName)
        {
            DatabaseName = databaseName;
            ProcedureName = package.Name;
            ProcedureSchema = string.Empty;
            Name = param.ObjectName;
            Datatype = GetDataType(param.DataType);
            ParameterMode = "Parameter";
            Position = position;
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            ObjectObjectType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Synonym);
            foreach (var field in GetFieldIdList())
            {
                var index = field - 1;
                if (index >= 0 && index < Fields.Length)
                    Fields[field - 1] = param.Property.Value;
            }
        }


        /// <summary>
        /// Parses the code as an integer and maps it to a type name: "3" gives Int32 and "8" gives
        /// String. Text that is not a number, or a number not in the list such as "6", gives
        /// "Unknown Data Type".
        /// </summary>
        public static string GetDataType(string value)
        {
            bool success = int.TryParse(value, out int typeValue);
            if (!success)
                return "Unknown Data Type";
            switch (typeValue)
            {
                case 11:
                    return "Boolean" ;
                case 14:
                    return "Decimal" ;
                case 16:
                    return "SByte" ;
                case 17:
                    return "Byte" ;
                case 19:
                    return "UInt32" ;
                case 2:
                    return "Int16" ;
                case 20:
                    return "Int64" ;
                case 21:
                    return "UInt64" ;
                case 3:
                    return "Int32" ;
                case 4:
                    return "Single" ;
                case 5:
                    return "Double" ;
                case 7:
                    return "DateTime" ;
                case 8:
                    return "String" ;
                default:
                    return "Unknown Data Type";
            }
        }

    }
}
