/*
 * Describes one linked source attached to a documented database: its identity, connection details,
 * SQL dialect, default schema, audit fields and synchronization state. The owning database is
 * exposed as its container. Each constructor sets ObjectType to LinkedSource and fills a different
 * subset of the fields, leaving the rest at their defaults.
 */
using Brivitro.DataProcessing.Synchronize;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Common.Interfaces.DragDrop;
using Brivitro.Model.Data.LinkedSources;
using Brivitro.Shared.Enums;
using Parsers.Domain;
using System;
using System.Collections.Generic;

namespace Brivitro.Import.Models
{
    public class LinkedSourceRow: StatedObject, INavigationDraggableWithSource
    {
        public int Id { get; set; }
        public string ExternalId { get; set; }
        public string Title { get; set; }

        public string Description { get; set; }
        public SharedObjectTypeEnum.ObjectType ObjectType { get; set; }

        public string DescriptionPlain { get; set; }

        public int? SourceDatabaseId { get; set; }

        public SqlLanguage? SqlDialect { get; set; }
        public UserTypeEnum.UserType Source { get; set; }
        /// <summary>
        /// May be null: the constructors that take no connection details leave it unset, and the
        /// main constructor defaults it to null.
        /// </summary>
        public IList<IConnectionDetailRow> ConnectionDetails { get; set; }
        public string DefaultSchema { get; set; }
        public string Name { get; set; }
        public string SourceDatabaseTitle { get; set; }
        public string SourceDatabaseType { get; set; }
        public string SourceDatabaseClass { get; set; }
        public String ModifiedBy { get; set; }
        public String CreatedBy { get; set; }
        public DateTime? CreationDate { get; set; }
        public DateTime? LastModificationDate { get; set; }
        public int DatabaseId { get; set; }
        public string DatabaseTitle { get; set; }
        public string DatabaseClass { get; set; }
        public string DatabaseType { get; set; }
        /// <summary>
        /// Read from DatabaseId each time, so changing DatabaseId also changes the container; the
        /// container type is always Database.
        /// </summary>
        public int ContainerId => DatabaseId;
        public SharedObjectTypeEnum.ObjectType ContainerObjectType => SharedObjectTypeEnum.ObjectType.Database;
        public SynchronizeStateEnum.SynchronizeState StateBeforeSynchronization { get; set; }
        public IEnumerable<IDomainsAreasLinkSelectable> UpdatedLinkedDomainsAndAreas { get; set; }

        public LinkedSourceRow()
        {
            ObjectType = SharedObjectTypeEnum.ObjectType.LinkedSource;
        }
        /// <summary>
        /// Only Id and ObjectType are set here; Name, DatabaseId and the other fields stay at their
        /// default values.
        /// </summary>
        public LinkedSourceRow(int id)
        {
            Id = id;
            ObjectType = SharedObjectTypeEnum.ObjectType.LinkedSource;
        }

        /// <summary>
        /// Id is not set here and stays 0. The constructor after this one passes its
        /// documentationId in as databaseId and its own databaseId in as sourceDatabaseId, and
        /// leaves sqlDialect, externalId and description null.
        /// </summary>
        public LinkedSourceRow(string name, int databaseId, UserTypeEnum.UserType source, SqlLanguage? sqlDialect = null,
            IList<IConnectionDetailRow> connectionDetails = null, string externalId = null, int? sourceDatabaseId = null, string defaultSchema = null, string description = null)
        {
            this.ExternalId = externalId;
            this.SqlDialect = sqlDialect;
            this.ConnectionDetails = connectionDetails;
            this.DefaultSchema = defaultSchema;
            this.Name = name;
            this.SourceDatabaseId = sourceDatabaseId;
            this.DatabaseId = databaseId;
            this.Source = source;
            // Every constructor sets this, so a row built by any of them is typed as LinkedSource,
            // although the public setter still allows a change.
            this.ObjectType = SharedObjectTypeEnum.ObjectType.LinkedSource;
            this.Description = description;
        }

        /// <summary>
        /// A linked source of the documentation documentationId that points to the documented
        /// database databaseId (null when none matches); options are its connection details and
        /// schema the schema its unqualified names are read in.
        /// </summary>
        public LinkedSourceRow(string name, int documentationId, UserTypeEnum.UserType source, IList<IConnectionDetailRow> options = null,
            int? databaseId = null, string schema = null)
            : this(name, documentationId, source, connectionDetails: options, sourceDatabaseId: databaseId, defaultSchema: schema)
        {
        }
    }
}
