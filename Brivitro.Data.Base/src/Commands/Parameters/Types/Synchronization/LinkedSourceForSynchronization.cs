/*
 * Holds one linked source, built either from explicit values or from the current row of a
 * DbDataReader. Initialize reads columns by their snake_case names through the Field extension.
 * Equals and GetHashCode are overridden so that two instances compare by their field values rather
 * than by reference.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using System.Data.Common;

namespace Brivitro.Data.Base.Commands.Parameters.Types.Synchronization
{
    public class LinkedSourceForSynchronization : IInitializable
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string ExternalId { get; set; }
        public int DatabaseId { get; set; }
        public string Source { get; set; }
        public int? SourceDatabaseId { get; set; }
        public string SqlDialect { get; set; }
        public string ConnectionDetails { get; set; }
        public string DefaultSchema { get; set; }
        public string Description { get; set; }
        public string DescriptionPlain { get; set; }
        public string DescriptionSearch { get; set; }

        public LinkedSourceForSynchronization() { }
        /// <summary>
        /// Fills every property except Id, which stays 0 until it is assigned or read from a row.
        /// </summary>
        public LinkedSourceForSynchronization(string name, string externalId, int databaseId, string source, int? sourceDatabaseId, string sqlDialect,
            string connectionDetails, string defaultSchema, string description, string descriptionPlain, string descriptionSearch)
        {
            Name = name;
            ExternalId = externalId;
            DatabaseId = databaseId;
            Source = source;
            SourceDatabaseId = sourceDatabaseId;
            SqlDialect = sqlDialect;
            ConnectionDetails = connectionDetails;
            DefaultSchema = defaultSchema;
            Description = description;
            DescriptionPlain = descriptionPlain;
            DescriptionSearch = descriptionSearch;
        }

        /// <summary>
        /// Reads whatever row the reader currently points at, so the caller must already have
        /// advanced it with Read.
        /// </summary>
        public LinkedSourceForSynchronization(DbDataReader data)
        {
            Initialize(data);
        }

        /// <summary>
        /// Maps nine columns to properties; Description, DescriptionPlain and DescriptionSearch are
        /// not read, so they keep their prior values (null on a fresh instance). source_database_id
        /// is read as a nullable int.
        /// </summary>
        public void Initialize(DbDataReader data)
        {
            Id = data.Field<int>("linked_source_id");
            Name = data.Field<string>("name");
            ExternalId = data.Field<string>("external_id");
            DatabaseId = data.Field<int>("database_id");
            Source = data.Field<string>("source");
            SourceDatabaseId = data.Field<int?>("source_database_id");
            SqlDialect = data.Field<string>("sql_dialect");
            ConnectionDetails = data.Field<string>("connection_details");
            DefaultSchema = data.Field<string>("default_schema");
        }

        public override bool Equals(object obj)
        {
            // A null argument or an object of another type gives false; an instance of a subclass
            // passes this check.
            if (obj == null || !(obj is LinkedSourceForSynchronization))
                return false;

            var x = obj as LinkedSourceForSynchronization;            
            // Compares Id, Name, ExternalId, DatabaseId, Source, SourceDatabaseId, SqlDialect,
            // ConnectionDetails, DefaultSchema and Description. Strings compare ordinally, and two
            // nulls count as equal, both for strings and for the nullable id.
            return this.Id == x.Id
                 && this.Name == x.Name
                && this.ExternalId == x.ExternalId
                && this.DatabaseId == x.DatabaseId
                && this.Source == x.Source
                && this.SourceDatabaseId == x.SourceDatabaseId
                && this.SqlDialect == x.SqlDialect
                && this.ConnectionDetails == x.ConnectionDetails
                && this.DefaultSchema == x.DefaultSchema
                && this.Description == x.Description;
        }

        public override int GetHashCode()
        {
            unchecked // disable overflow, for the unlikely possibility that you
            {         // are compiling with overflow-checking enabled
                // Each step multiplies the running hash by 23 and adds one field's hash, letting
                // overflow wrap around. For example, with Id 5 the first step gives 17 * 23 + 5 =
                // 396, because an int hashes to its own value. A null string is replaced by an
                // empty string first, so null and "" contribute the same amount.
                int hash = 17;
                hash = hash * 23 + this.Id.GetHashCode();
                hash = hash * 23 + (this.Name ?? string.Empty).GetHashCode();
                hash = hash * 23 + (this.ExternalId ?? string.Empty).GetHashCode();
                hash = hash * 23 + this.DatabaseId.GetHashCode();
                hash = hash * 23 + (this.Source ?? string.Empty).GetHashCode();
                // A SourceDatabaseId with no value hashes to 0.
                hash = hash * 23 + this.SourceDatabaseId.GetHashCode();
                hash = hash * 23 + (this.SqlDialect ?? string.Empty).GetHashCode();
                hash = hash * 23 + (this.ConnectionDetails ?? string.Empty).GetHashCode();
                hash = hash * 23 + (this.DefaultSchema ?? string.Empty).GetHashCode();
                hash = hash * 23 + (this.Description ?? string.Empty).GetHashCode();
                hash = hash * 23 + (this.DescriptionPlain ?? string.Empty).GetHashCode();
                hash = hash * 23 + (this.DescriptionSearch ?? string.Empty).GetHashCode();
                return hash;
            }
        }

    }
}
