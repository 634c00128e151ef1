/*
 * An entity with no logic of its own. It implements IMetadata and carries the connection fields,
 * four audit columns and two navigation properties, which point at the rows that its DatabaseId
 * and LicenseId keys name.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    /// <summary>
    /// One user's own connection settings for one documented database, matched by LicenseId and
    /// DatabaseId. The values override the connection stored on the database row for that user.
    /// </summary>
    public class UserConnections : IMetadata
    {
        /// <summary>
        /// Key of the row. Callers match a row by the LicenseId and DatabaseId pair, but nothing in
        /// this class keeps that pair unique.
        /// </summary>
        public int UserConnectionId { get; set; }
        public int LicenseId { get; set; }
        public int DatabaseId { get; set; }
        public string DatabaseName { get; set; }
        public string User { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// The boolean switches and Port are nullable, so an unset value stays distinct from false
        /// or zero.
        /// </summary>
        public bool? WindowsAuthentication { get; set; }
        public bool? DifferentSchema { get; set; }
        public string ConnectionType { get; set; }
        public string Host { get; set; }
        public int? Port { get; set; }
        public string ServiceName { get; set; }
        public string NetworkAlias { get; set; }
        public bool? MultipleSchemas { get; set; }
        public string SslKeyPath { get; set; }
        public string SslCertPath { get; set; }
        public string SslCaPath { get; set; }
        public string SslCipher { get; set; }
        public string SslType { get; set; }
        public string InstanceIdentifier { get; set; }
        public string OracleSid { get; set; }
        public string Multihost { get; set; }
        public string AuthenticationDatabase { get; set; }
        public string ReplicaSet { get; set; }
        public string ConnectionRole { get; set; }
        public string PerspectiveName { get; set; }
        public string DefaultSchema { get; set; }
        /// <summary>
        /// The user's import filter; callers copy it only when they are asked to.
        /// </summary>
        public string Filter { get; set; }
        public string SshConnectionDetails { get; set; }
        /// <summary>
        /// Ten untyped extra slots; what each one holds is left to the code that reads them.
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
        /// <summary>
        /// Audit columns: two timestamps, plus the names of whoever created the row and whoever
        /// last changed it.
        /// </summary>
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }

        /// <summary>
        /// These are virtual so that Entity Framework can supply them through lazy-loading proxies;
        /// they refer to the rows named by DatabaseId and LicenseId.
        /// </summary>
        public virtual Databases Database { get; set; }
        public virtual Licenses License { get; set; }
    }
}
