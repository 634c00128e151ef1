/*
 * Carries the fields of a manually defined procedure or function, filled either property by
 * property or through the full constructor. FullName joins schema and name with a dot and falls
 * back to the bare name when no schema is given.
 */
using Brivitro.Shared.Enums;
using System;

namespace Brivitro.Data.Base.Commands.Parameters.Types
{
    public class ManualProcedure
    {
        public int DatabaseId { get; set; }
        public string Name { get; set; }
        public string Schema { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string ObjectType { get; set; }
        public string Status { get; set; }
        public string Subtype { get; set; }
        public string Definition { get; set; }
        public string FunctionType { get; set; }
        /// <summary>
        /// Kept as a string, not a bool, like the other status-style fields here.
        /// </summary>
        public string ExistsInDBMS { get; set; }
        public string DescriptionSearch { get; set; }
        public string Language { get; set; }
        public UserTypeEnum.UserType Source { get; set; }
        public int? ProcedureId { get; set; }
        public string FullName
        {
            get
            {
               // With Schema "dbo" and Name "GetOrders" this returns "dbo.GetOrders"; a null or
               // empty Schema returns just "GetOrders".
               return String.IsNullOrEmpty(Schema) ? Name : Schema + "." + Name;
            }
        }
        /// <summary>
        /// Sets every property except ProcedureId, which stays null until assigned separately.
        /// </summary>
        public ManualProcedure(int databaseId, string name, string schema, string title, string description, string objectType, string status, string subtype, string definition, string functionType, string existsInDBMS, string descriptionSearch, string language, UserTypeEnum.UserType source)
        {
            DatabaseId = databaseId;
            Name = name;
            Schema = schema;
            Title = title;
            Description = description;
            ObjectType = objectType;
            Status = status;
            Subtype = subtype;
            Definition = definition;
            FunctionType = functionType;
            ExistsInDBMS = existsInDBMS;
            DescriptionSearch = descriptionSearch;
            Language = language;
            Source = source;
        }

        public ManualProcedure()
        {

        }
    }
}
