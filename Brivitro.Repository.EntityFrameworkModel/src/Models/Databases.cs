/*
 * Holds one documented data source: how to connect to it, which import options apply, its
 * descriptions and ten free Param slots. It also keeps collections of the tables, procedures,
 * modules, reports and other records that belong to it. Most collection navigations are created
 * empty in the constructor. CustomConnector and the nullable CustomConnectorId tie the source to a
 * custom connector.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class Databases : CustomFieldsData, IMetadata, IDescription, IBaseDescription, ITitle, IName
    {

        /// <summary>
        /// Creates twelve of the collections as empty lists so child records can be added without a
        /// null check.
        /// </summary>
        public Databases()
        {
            LinkedSourcesDatabase = new List<LinkedSources>();
            LinkedSourcesSourceDatabase = new List<LinkedSources>();
            DependenciesDescriptions = new List<DependenciesDescriptions>();
            DocumentationCustomFields = new List<DocumentationCustomFields>();
            GlossaryTerms = new List<GlossaryTerms>();
            IgnoredObjects = new List<IgnoredObjects>();
            Lookups = new List<Lookups>();
            Modules = new List<Modules>();
            Procedures = new List<Procedures>();
            Reports = new List<Reports>();
            Tables = new List<Tables>();
            UserConnections = new List<UserConnections>();
        }

        public int DatabaseId { get; set; }
        public string Title { get; set; }
        public string Type { get; set; }
        public string Name { get; set; }
        public string User { get; set; }
        /// <summary>
        /// User and Password hold the login as plain strings, and WindowsAuthentication is a
        /// nullable flag beside them.
        /// </summary>
        public string Password { get; set; }
        public bool? WindowsAuthentication { get; set; }
        public bool? DifferentSchema { get; set; }
        public string ConnectionType { get; set; }
        /// <summary>
        /// Host, Port, ServiceName, NetworkAlias, OracleSid, Multihost and ReplicaSet are separate
        /// connection fields. Port is nullable, so an unset port stays distinct from zero.
        /// </summary>
        public string Host { get; set; }
        public int? Port { get; set; }
        public string ServiceName { get; set; }
        public string NetworkAlias { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// The plain and search forms of the description are stored beside the main text, not
        /// computed from it when read.
        /// </summary>
        public string DescriptionPlain { get; set; }
        public string DescriptionSearch { get; set; }
        /// <summary>
        /// The AI description keeps its own author and optional creation date, apart from the main
        /// description and the audit fields.
        /// </summary>
        public string DescriptionAi { get; set; }
        public string DescriptionAiBy { get; set; }
        public DateTime? DescriptionAiCreationDate { get; set; }
        public Guid Guid { get; set; }
        /// <summary>
        /// MultipleSchemas, DifferentSchema, ShowSchema and ShowSchemaOverride are nullable, so
        /// each has an unset state besides true and false.
        /// </summary>
        public bool? MultipleSchemas { get; set; }
        public int? SourceId { get; set; }
        public string DbmsVersion { get; set; }
        /// <summary>
        /// The SSL settings are file paths plus a cipher string, with SslType kept further down,
        /// and no value is checked here.
        /// </summary>
        public string SslKeyPath { get; set; }
        public string SslCertPath { get; set; }
        public string SslCaPath { get; set; }
        public string SslCipher { get; set; }
        public string InstanceIdentifier { get; set; }
        public string OracleSid { get; set; }
        public bool? ShowSchema { get; set; }
        public bool? ShowSchemaOverride { get; set; }
        public string Class { get; set; }
        public string Multihost { get; set; }
        public string AuthenticationDatabase { get; set; }
        public string ReplicaSet { get; set; }
        public string SslType { get; set; }
        /// <summary>
        /// These six counters and the rating are marked Obsolete, so any use of them is flagged at
        /// build time, but they keep plain getters and setters.
        /// </summary>
        [Obsolete]
        public int CommentsCount { get; set; }
        [Obsolete]
        public decimal Rating { get; set; }
        [Obsolete]
        public int RatingCount { get; set; }
        [Obsolete]
        public int OpenWarningsCount { get; set; }
        [Obsolete]
        public int WarningsCount { get; set; }
        [Obsolete]
        public int OpenTodosCount { get; set; }
        [Obsolete]
        public int TodosCount { get; set; }
        public string ConnectionRole { get; set; }
        public string PerspectiveName { get; set; }
        /// <summary>
        /// The import switches are nullable, so unset stays distinguishable from an explicit false.
        /// </summary>
        public bool? ImportAutomaticLineage { get; set; }
        public bool? ImportCopyHistory { get; set; }
        public bool? ImportBasicStatistics { get; set; }
        public bool? ImportReportsUsage { get; set; }
        public string SqlDialect { get; set; }
        public string DefaultSchema { get; set; }
        public string Filter { get; set; }
        public string FutureSchemaFilterTypes { get; set; }
        /// <summary>
        /// IsCustomConnector is a plain flag, and the class does not require CustomConnectorId or
        /// CustomConnectorFilePath to be set when it is true.
        /// </summary>
        public bool IsCustomConnector { get; set; }
        public string CustomConnectorFilePath { get; set; }
        public int? CustomConnectorId { get; set; }


        public bool? ParseSql { get; set; }
        /// <summary>
        /// Unlike most switches here, AppendOnlyImport is not nullable, so it is false until set.
        /// </summary>
        public bool AppendOnlyImport { get; set; }
        public string SshConnectionDetails { get; set; }


        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        /// <summary>
        /// Ten untyped string slots whose meaning is not fixed in this class.
        /// </summary>
        public string Param1 { get; set; }
        public string Param2 { get; set; }
        public string Param3 { get; set; }
        public string Param4 { get; set; }
        public string Param5 { get; set; }
        public string Param6 { get; set; }
        public string Param7 { get; set; }
        public string Param8 { get; set; }
        public string Param9 { get; set; }
        public string Param10 { get; set; }

        public virtual CustomConnectors CustomConnector { get; set; }
        /// <summary>
        /// Two separate LinkedSources collections, LinkedSourcesDatabase and
        /// LinkedSourcesSourceDatabase, keep the database's two roles in links apart.
        /// </summary>
        public virtual ICollection<LinkedSources> LinkedSourcesDatabase { get; set; }
        public virtual ICollection<LinkedSources> LinkedSourcesSourceDatabase { get; set; }
        public virtual ICollection<DependenciesDescriptions> DependenciesDescriptions{ get; set; }
        public virtual ICollection<DocumentationCustomFields> DocumentationCustomFields { get; set; }
        public virtual ICollection<DqRuleInstances> DqRuleInstances { get; set; }
        public virtual ICollection<DqRuleRuns> DqRuleRuns { get; set; }
        public virtual ICollection<GlossaryTerms> GlossaryTerms { get; set; }
        public virtual ICollection<IgnoredObjects> IgnoredObjects { get; set; }
        public virtual ICollection<Lookups> Lookups { get; set; }
        public virtual ICollection<Modules> Modules { get; set; }
        public virtual ICollection<Procedures> Procedures { get; set; }
        public virtual ICollection<Reports> Reports { get; set; }
        public virtual ICollection<Tables> Tables { get; set; }
        public virtual ICollection<UserConnections> UserConnections { get; set; }
    }
}
