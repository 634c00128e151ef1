/*
 * One login session, implementing IMetadata. It records the login and optional user id, the
 * authentication method and status, license, package and account details with an optional license
 * start and end, the client product, host, IP address and user agent, and the portal activity
 * logged under the session.
 */
using System;
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models;

public partial class Sessions : IMetadata
{
    public int SessionId { get; set; }
    public string Login { get; set; }
    /// <summary>
    /// Nullable, so a session can be stored for a login that has no user id.
    /// </summary>
    public int? UserId { get; set; }
    public DateTime Datetime { get; set; }
    public string Authentication { get; set; }
    public string Status { get; set; }

    public string RegistrationType { get; set; }

    public string LicenseType { get; set; }

    public string RemoteLicenseId { get; set; }

    public string PackageCode { get; set; }

    public string PackageName { get; set; }
    public DateTime? LicenseStart { get; set; }

    public DateTime? LicenseEnd { get; set; }

    public int? AccountId { get; set; }
    public string AccountName { get; set; }

    public string Product { get; set; }

    public string ProductVersion { get; set; }

    public string Host { get; set; }

    public string Ip { get; set; }

    public string UserAgent { get; set; }

    public int? SourceId { get; set; }

    public DateTime CreationDate { get; set; }

    public string CreatedBy { get; set; }

    public DateTime LastModificationDate { get; set; }

    public string ModifiedBy { get; set; }

    /// <summary>
    /// A single string, not a collection of RoleActions rows.
    /// </summary>
    public string RoleActions { get; set; }

    /// <summary>
    /// Initialised inline to an empty list, so PortalActivityLogs is not null on a newly created
    /// session.
    /// </summary>
    public virtual ICollection<PortalActivityLogs> PortalActivityLogs { get; set; } = new List<PortalActivityLogs>();
}
