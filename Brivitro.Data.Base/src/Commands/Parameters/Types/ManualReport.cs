/*
 * Carries the fields of a manually defined report, including its view and embed URLs, with a
 * FullName that prefixes the schema when one is present.
 */
using Brivitro.Shared.Enums;
using System;

namespace Brivitro.Data.Base.Commands.Parameters.Types
{
    public class ManualReport
    {
        public int DatabaseId { get; set; }
        public string Name { get; set; }
        public string Schema { get; set; }
        public string ExternalId { get; set; }
        public string Title { get; set; }
        public string Location { get; set; }
        public string ObjectType { get; set; }
        public string Subtype { get; set; }
        public string Definition { get; set; }
        public UserTypeEnum.UserType Source { get; set; }
        public int? ReportId { get; set; }

        public string Url { get; set; }
        public string EmbedUrl { get; set; }

        public string FullName
        {
            get
            {
                // Schema "sales" and Name "Revenue" give "sales.Revenue"; a null or empty Schema
                // gives "Revenue".
                return String.IsNullOrEmpty(Schema) ? Name : Schema + "." + Name;
            }
        }

        /// <summary>
        /// Sets everything except Subtype and ReportId; there is no subtype argument, so Subtype
        /// stays null when this constructor is used.
        /// </summary>
        public ManualReport(int databaseId, string name, string schema, string externalId, string title, string location, string objectType, string definition, UserTypeEnum.UserType source, string url, string embedUrl)
        {
            DatabaseId = databaseId;
            Name = name;
            Schema = schema;
            ExternalId = externalId;
            Title = title;
            Location = location;
            ObjectType = objectType;
            Definition = definition;
            Source = source;

            Url = url;
            EmbedUrl = embedUrl;
        }

        public ManualReport()
        {

        }
    }
}
