/*
 * Defines Entity Framework entity classes that are mostly plain property bags: scalar properties
 * hold column values, and virtual navigation properties link related rows. For example, a
 * Procedures row points at its LinkedSources and holds its Parameters, while
 * LinkedSources.Procedures is the other side of that link. Most classes with child collections
 * create empty lists in their constructor, so new instances can take children without null checks.
 * Several types implement shared interfaces so generic code can treat them alike. The only logic
 * is the copy constructor of PermissionsObjectFullModel and the forwarding Id property of
 * Procedures.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq.Expressions;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    /// <summary>
    /// One user account row. Its many collections are the reverse ends of references held by other
    /// entities; for example, LoginAccessCodes.License and Permissions.User both point back here.
    /// </summary>
    public class Licenses : IMetadata
    {
        /// <summary>
        /// A property initializer runs before the constructor body, so this list is empty on a new
        /// instance just like the ones set in the constructor.
        /// </summary>
        public virtual ICollection<UserDetails> UserDetails { get; set; } = new List<UserDetails>();

        /// <summary>
        /// Without these assignments, calling Add on a collection of a freshly constructed instance
        /// would throw NullReferenceException.
        /// </summary>
        public Licenses()
        {
            Feedback = new List<Feedback>();
            FeedbackComments = new List<FeedbackComments>();
            Following = new List<Following>();
            LoginAccessCodes = new List<LoginAccessCodes>();
            NotificationsInitiatorUser = new List<Notifications>();
            NotificationsNotifiedUser = new List<Notifications>();
            Permissions = new List<Permissions>();
            UserConnections = new List<UserConnections>();
            UserNotificationsConfigurations = new List<UserNotificationsConfiguration>();
            UsersUserGroups = new List<UsersUserGroups>();
            DashboardsDatasets = new List<DashboardsDatasets>();
            BadgeLinks = new List<BadgeLinks>();
        }

        public int LicenseId { get; set; }

        public string Login { get; set; }

        public string Key { get; set; }

        public string Host { get; set; }

        public string Host2 { get; set; }

        /// <summary>
        /// Nullable like Host2LastLogin, so a row can exist with neither timestamp stored.
        /// </summary>
        public DateTime? Host1LastLogin { get; set; }

        public DateTime? Host2LastLogin { get; set; }

        public bool? IsOffline { get; set; }

        public string Email { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Null, false and true are three distinct stored states. A test such as Deleted == true
        /// treats null as not deleted, while Deleted.Value throws when the value is null.
        /// </summary>
        public bool? Deleted { get; set; }

        public string Avatar { get; set; }

        public string Source { get; set; }

        public string ExternalId { get; set; }

        public DateTime CreationDate { get; set; }

        public string CreatedBy { get; set; }

        public DateTime LastModificationDate { get; set; }

        public string ModifiedBy { get; set; }

        public Guid Guid { get; set; }

        public virtual ICollection<BadgeLinks> BadgeLinks { get; set; }

        public virtual ICollection<DashboardsDatasets> DashboardsDatasets { get; set; }

        public virtual ICollection<Feedback> Feedback { get; set; }

        public virtual ICollection<FeedbackComments> FeedbackComments { get; set; }

        public virtual ICollection<Following> Following { get; set; }

        public virtual ICollection<LoginAccessCodes> LoginAccessCodes { get; set; }

        /// <summary>
        /// Both this collection and the next hold Notifications. This one mirrors
        /// Notifications.InitiatorUser and the next mirrors Notifications.NotifiedUser, so one user
        /// can appear on either side of a notification.
        /// </summary>
        public virtual ICollection<Notifications> NotificationsInitiatorUser { get; set; }

        public virtual ICollection<Notifications> NotificationsNotifiedUser { get; set; }

        public virtual ICollection<Permissions> Permissions { get; set; }

        public virtual ICollection<UserConnections> UserConnections { get; set; }

        public virtual ICollection<UserNotificationsConfiguration> UserNotificationsConfigurations { get; set; }

        public virtual ICollection<UsersUserGroups> UsersUserGroups { get; set; }
    }

    /// <summary>
    /// Describes a linked source that references Databases twice: through the required DatabaseId
    /// and through the optional SourceDatabaseId. It also collects related procedures, tables and
    /// data processes, and Procedures.LinkedSourceId is the reverse side for procedures.
    /// </summary>
    public class LinkedSources : IDatabaseObjectMetadata, IMetadataWithSource
    {
        public LinkedSources()
        {
            DataProcesses = new List<DataProcesses>();
            Procedures = new List<Procedures>();
            Tables = new List<Tables>();
        }

        public int LinkedSourceId { get; set; }

        /// <summary>
        /// Non-nullable, so every row names a database, while SourceDatabaseId below may be null.
        /// </summary>
        public int DatabaseId { get; set; }

        public int? SourceDatabaseId { get; set; }

        public string ExternalId { get; set; }

        public string Name { get; set; }

        public string Source { get; set; }

        public string Status { get; set; }

        public string ConnectionDetails { get; set; }

        public string SqlDialect { get; set; }

        public string DefaultSchema { get; set; }

        public string Title { get; set; }

        public string Description { get; set; }

        public string DescriptionSearch { get; set; }

        public string DescriptionPlain { get; set; }

        public int? SourceId { get; set; }

        public int? UpdateId { get; set; }

        public DateTime? DbmsCreationDate { get; set; }

        public DateTime? DbmsLastModificationDate { get; set; }

        public DateTime? SynchronizationDate { get; set; }

        public string SynchronizedBy { get; set; }

        public DateTime CreationDate { get; set; }

        public string CreatedBy { get; set; }

        public DateTime LastModificationDate { get; set; }

        public string ModifiedBy { get; set; }

        /// <summary>
        /// Database pairs with DatabaseId and SourceDatabase with SourceDatabaseId. Both have type
        /// Databases, so only the property names tell the two relationships apart.
        /// </summary>
        public virtual Databases Database { get; set; }

        public virtual Databases SourceDatabase { get; set; }

        public virtual ICollection<DataProcesses> DataProcesses { get; set; }

        public virtual ICollection<Procedures> Procedures { get; set; }

        public virtual ICollection<Tables> Tables { get; set; }
    }

    /// <summary>
    /// A key/value row with a 64-bit id. A null ExpireAt means no expiry time is stored for the
    /// entry.
    /// </summary>
    public class List
    {
        public long Id { get; set; }

        public string Key { get; set; }

        public string Value { get; set; }

        public DateTime? ExpireAt { get; set; }
    }

    /// <summary>
    /// A code with creation, expiry and optional use timestamps. LicenseId is nullable, so a code
    /// can be stored with only an Email and no linked Licenses row.
    /// </summary>
    public class LoginAccessCodes
    {
        public int LoginAccessCodeId { get; set; }

        public string Code { get; set; }

        public int? LicenseId { get; set; }

        public string Email { get; set; }

        public DateTime CreatedAt { get; set; }

        public DateTime ExpiresAt { get; set; }

        /// <summary>
        /// Null until a use is recorded, whereas CreatedAt and ExpiresAt are required values.
        /// </summary>
        public DateTime? UsedAt { get; set; }

        public virtual Licenses License { get; set; }
    }

    /// <summary>
    /// Belongs to one database and one workflow status. It is the parent of its LookupsValues, of
    /// the columns that refer to it, and of four kinds of suggestion link rows.
    /// </summary>
    public class Lookups : CustomFieldsData, IMetadata, IDescription, IBaseDescription, IDatabase, ITitle, IWorkflow
    {
        public Lookups()
        {
            Columns = new List<Columns>();
            LookupsValues = new List<LookupsValues>();
            SuggestionsLookupsColumnLinks = new List<SuggestionsLookupsColumnLinks>();
            SuggestionsLookupsColumnLinksDetails = new List<SuggestionsLookupsColumnLinksDetails>();
            SuggestionsLookupsTermLinks = new List<SuggestionsLookupsTermLinks>();
            SuggestionsLookupsTermLinksDetails = new List<SuggestionsLookupsTermLinksDetails>();
        }

        public int LookupId { get; set; }

        public int DatabaseId { get; set; }

        public string Name { get; set; }

        public string Title { get; set; }

        public string Description { get; set; }

        public string DescriptionPlain { get; set; }

        public string DescriptionSearch { get; set; }

        public DateTime CreationDate { get; set; }

        public string CreatedBy { get; set; }

        public DateTime LastModificationDate { get; set; }

        public string ModifiedBy { get; set; }

        /// <summary>
        /// Members marked Obsolete keep public getters and setters, so they remain readable and
        /// writable, but any code that references them gets an obsolete warning. The same seven
        /// members repeat on Modules and Parameters.
        /// </summary>
        [System.Obsolete]
        public int CommentsCount { get; set; }

        [System.Obsolete]
        public decimal Rating { get; set; }

        [System.Obsolete]
        public int RatingCount { get; set; }

        [System.Obsolete]
        public int OpenWarningsCount { get; set; }

        [System.Obsolete]
        public int WarningsCount { get; set; }

        [System.Obsolete]
        public int OpenTodosCount { get; set; }

        [System.Obsolete]
        public int TodosCount { get; set; }

        /// <summary>
        /// A non-nullable int, so a new Lookups holds 0 here until it is assigned; WorkflowStatus
        /// is the matching navigation.
        /// </summary>
        public int WorkflowStatusId { get; set; }

        public virtual Databases Database { get; set; }

        public virtual WorkflowStatuses WorkflowStatus { get; set; }

        public virtual ICollection<Columns> Columns { get; set; }

        public virtual ICollection<LookupsValues> LookupsValues { get; set; }

        public virtual ICollection<SuggestionsLookupsColumnLinks> SuggestionsLookupsColumnLinks { get; set; }

        public virtual ICollection<SuggestionsLookupsColumnLinksDetails> SuggestionsLookupsColumnLinksDetails { get; set; }

        public virtual ICollection<SuggestionsLookupsTermLinks> SuggestionsLookupsTermLinks { get; set; }

        public virtual ICollection<SuggestionsLookupsTermLinksDetails> SuggestionsLookupsTermLinksDetails { get; set; }
    }

    /// <summary>
    /// One value of a lookup, tied to its parent by LookupId, with an optional Sort position and
    /// per-column counts in LookupsValuesCount.
    /// </summary>
    public class LookupsValues : CustomFieldsData, ITitle, IMetadata, IBaseDescription
    {
        public int ValueId { get; set; }

        public int LookupId { get; set; }

        public string Value { get; set; }

        public string Status { get; set; }

        public string Title { get; set; }

        public string Description { get; set; }

        public string MapTo { get; set; }

        /// <summary>
        /// Nullable, so any ordering by Sort must decide where values with no position go.
        /// </summary>
        public int? Sort { get; set; }

        public DateTime CreationDate { get; set; }

        public string CreatedBy { get; set; }

        public DateTime LastModificationDate { get; set; }

        public string ModifiedBy { get; set; }

        public int TrailingSpacesCount { get; set; }

        public virtual Lookups Lookup { get; set; }

        /// <summary>
        /// No constructor sets this collection, so it is null on a newly created instance until it
        /// is assigned or loaded. Calling Add on it before then throws.
        /// </summary>
        public virtual ICollection<LookupsValuesCount> LookupsValuesCount { get; set; }
    }

    /// <summary>
    /// Joins one lookup value to one column and stores a RowCount for that pair. RowCount is a
    /// long, so counts above int.MaxValue (2,147,483,647) still fit.
    /// </summary>
    public class LookupsValuesCount : IMetadata
    {
        public int CountId { get; set; }

        public int ValueId { get; set; }

        public int ColumnId { get; set; }

        public long RowCount { get; set; }

        public DateTime CreationDate { get; set; }

        public string CreatedBy { get; set; }

        public DateTime LastModificationDate { get; set; }

        public string ModifiedBy { get; set; }

        public virtual Columns Column { get; set; }

        public virtual LookupsValues Value { get; set; }
    }

    /// <summary>
    /// Maps an ObjectId to an optional ParentId; a null ParentId records the object with no parent.
    /// </summary>
    public class MergeParentDictionary
    {
        public int Id { get; set; }

        public int ObjectId { get; set; }

        public int? ParentId { get; set; }
    }

    /// <summary>
    /// Any reference to this type raises a warning carrying the given message. The type still
    /// carries ERD display settings and links to procedures and tables through ProceduresModules
    /// and TablesModules.
    /// </summary>
    [Obsolete("Do not use - replaced by domains and areas")]
    public class Modules : CustomFieldsData, IMetadata, IDescription, IBaseDescription, ITitle
    {
        public Modules()
        {
            ErdLinks = new List<ErdLinks>();
            ErdNodes = new List<ErdNodes>();
            ErdNodesColumns = new List<ErdNodesColumns>();
            ProceduresModules = new List<ProceduresModules>();
            TablesModules = new List<TablesModules>();
            ErdPostIts = new List<ErdPostIts>();
        }

        public int ModuleId { get; set; }

        public int DatabaseId { get; set; }

        /// <summary>
        /// Nullable, so a module can have no stored position.
        /// </summary>
        public int? OrdinalPosition { get; set; }

        public string Title { get; set; }

        public string Description { get; set; }

        public DateTime CreationDate { get; set; }

        public string CreatedBy { get; set; }

        public DateTime LastModificationDate { get; set; }

        public string ModifiedBy { get; set; }

        public string DescriptionSearch { get; set; }

        public string ErdLinkStyle { get; set; }

        public bool? ErdShowTypes { get; set; }

        public string DisplayDocumentationNameMode { get; set; }

        public string DescriptionPlain { get; set; }

        public int? SourceId { get; set; }

        /// <summary>
        /// A plain bool that defaults to false, whereas ErdShowTypes above is nullable and can also
        /// be unset.
        /// </summary>
        public bool ErdShowNullable { get; set; }

        [System.Obsolete]
        public int CommentsCount { get; set; }

        [System.Obsolete]
        public decimal Rating { get; set; }

        [System.Obsolete]
        public int RatingCount { get; set; }

        [System.Obsolete]
        public int OpenWarningsCount { get; set; }

        [System.Obsolete]
        public int WarningsCount { get; set; }

        [System.Obsolete]
        public int OpenTodosCount { get; set; }

        [System.Obsolete]
        public int TodosCount { get; set; }

        public virtual Databases Database { get; set; }

        public virtual ICollection<ErdLinks> ErdLinks { get; set; }

        public virtual ICollection<ErdNodes> ErdNodes { get; set; }

        public virtual ICollection<ErdNodesColumns> ErdNodesColumns { get; set; }

        public virtual ICollection<ProceduresModules> ProceduresModules { get; set; }

        public virtual ICollection<TablesModules> TablesModules { get; set; }

        public virtual ICollection<ErdPostIts> ErdPostIts { get; set; }
    }

    /// <summary>
    /// Links a NotificationTexts entry to the notified user and, optionally, to the initiating
    /// user. The subject is given only by ObjectType and ObjectId, with no navigation, so nothing
    /// here ties ObjectId to a particular table.
    /// </summary>
    public class Notifications
    {
        public int NotificationId { get; set; }

        public int NotificationTextId { get; set; }

        /// <summary>
        /// Nullable, while NotifiedUserId is not: every row names a recipient, but it may name no
        /// initiator.
        /// </summary>
        public int? InitiatorUserId { get; set; }

        public int NotifiedUserId { get; set; }

        public string ObjectType { get; set; }

        public int? ObjectId { get; set; }

        public bool Show { get; set; }

        public DateTime LastModificationDate { get; set; }

        public DateTime CreationDate { get; set; }

        public bool FromApi { get; set; }

        public virtual Licenses InitiatorUser { get; set; }

        public virtual NotificationTexts NotificationText { get; set; }

        public virtual Licenses NotifiedUser { get; set; }
    }

    /// <summary>
    /// Groups notifications under one named text; the constructor creates the list so new texts can
    /// take notifications at once.
    /// </summary>
    public class NotificationTexts
    {
        public NotificationTexts()
        {
            Notifications = new List<Notifications>();
        }

        public int NotificationTextId { get; set; }

        public string NotificationTextName { get; set; }

        public string NotificationGroup { get; set; }

        public string Text { get; set; }

        public virtual ICollection<Notifications> Notifications { get; set; }
    }

    /// <summary>
    /// Has no Id or ObjectKeywordsId property, so Entity Framework's naming convention finds no key
    /// here. DatabaseId, ObjectType and ObjectId together name the object that a Keyword belongs
    /// to.
    /// </summary>
    public class ObjectKeywords
    {
        public int DatabaseId { get; set; }

        public string ObjectType { get; set; }

        public int ObjectId { get; set; }

        public string Keyword { get; set; }

        public int? Words { get; set; }

        public string Type { get; set; }

        public DateTime CreationDate { get; set; }
    }

    /// <summary>
    /// Stores one event in the shape of the OpenLineage standard: the run identifier, event type
    /// and time, the job namespace and name, and the event data kept as a single string.
    /// </summary>
    public class OpenLineageEvents : IMetadata
    {
        public int EventId { get; set; }

        public string RunId { get; set; }

        public string EventType { get; set; }

        public DateTime EventTime { get; set; }

        public string JobNamespace { get; set; }

        public string JobName { get; set; }

        public string EventData { get; set; }

        public DateTime CreationDate { get; set; }

        public string CreatedBy { get; set; }

        public DateTime LastModificationDate { get; set; }

        public string ModifiedBy { get; set; }
    }

    /// <summary>
    /// A parameter of either a procedure or a report. ProcedureId and ReportId are both nullable,
    /// each with its own navigation, and OrdinalPosition gives its place in the list.
    /// </summary>
    public class Parameters : CustomFieldsData, IMetadataWithSource, IMetadata, ISource, IName, IBaseDescription
    {
        public int ParameterId { get; set; }

        public int? ProcedureId { get; set; }

        public int OrdinalPosition { get; set; }

        public string ParameterMode { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string DescriptionSource { get; set; }

        public string Datatype { get; set; }

        public string DataLength { get; set; }

        public string Status { get; set; }

        public DateTime CreationDate { get; set; }

        public string CreatedBy { get; set; }

        public DateTime LastModificationDate { get; set; }

        public string ModifiedBy { get; set; }

        public int? SourceId { get; set; }

        public string Source { get; set; }

        public bool TempSyncStatus { get; set; }

        public int? UpdateId { get; set; }

        [System.Obsolete]
        public int CommentsCount { get; set; }

        [System.Obsolete]
        public decimal Rating { get; set; }

        [System.Obsolete]
        public int RatingCount { get; set; }

        [System.Obsolete]
        public int OpenWarningsCount { get; set; }

        [System.Obsolete]
        public int WarningsCount { get; set; }

        [System.Obsolete]
        public int OpenTodosCount { get; set; }

        [System.Obsolete]
        public int TodosCount { get; set; }

        public int? ReportId { get; set; }

        public virtual Procedures Procedure { get; set; }

        public virtual Reports Report { get; set; }
    }

    /// <summary>
    /// Records one parameter change. Current values sit beside Before-prefixed copies of the
    /// ordinal position, mode, data type and length, with Operation and a nullable
    /// ValidFrom/ValidTo range. Name has no Before counterpart, so a row keeps only one name.
    /// </summary>
    public class ParametersChanges : ISCTChange, IBaseSCTChange
    {
        public int Id { get; set; }

        public int? UpdateId { get; set; }

        public int DatabaseId { get; set; }

        public int ParameterId { get; set; }

        public int? ProcedureId { get; set; }

        public int OrdinalPosition { get; set; }

        public string ParameterMode { get; set; }

        public string Name { get; set; }

        public string Datatype { get; set; }

        public string DataLength { get; set; }

        /// <summary>
        /// Nullable while OrdinalPosition is not, so a row can carry a current position of 3 with
        /// no prior position.
        /// </summary>
        public int? BeforeOrdinalPosition { get; set; }

        public string BeforeParameterMode { get; set; }

        public string BeforeDatatype { get; set; }

        public string BeforeDataLength { get; set; }

        public string Operation { get; set; }

        public DateTime? ValidFrom { get; set; }

        public DateTime? ValidTo { get; set; }

        public DateTime CreationDate { get; set; }

        public string CreatedBy { get; set; }

        public string Description { get; set; }

        public DateTime? DescriptionDate { get; set; }

        public string DescriptionBy { get; set; }

        public int? ReportId { get; set; }
    }

    /// <summary>
    /// One user's permission values as nullable ints. Null is a state distinct from any stored
    /// number, and this class does no combining of values.
    /// </summary>
    public class PermissionObject : IPermissionsFull
    {
        public int UserId { get; set; }

        public int? WebAccess { get; set; }

        public int? DocumentationView { get; set; }

        public int? DocumentationEdit { get; set; }

        public int? CommunityView { get; set; }

        public int? CommunityEdit { get; set; }

        public int? SourceConnectionView { get; set; }

        public int? ProfilingViewDistribution { get; set; }

        public int? ProfilingViewData { get; set; }

        public int? ScriptsView { get; set; }

        public int? AiDescriptionGenerate { get; set; }

        public int? SchemaChangesView { get; set; }

        public int? Admin { get; set; }

        public int? HistoryView { get; set; }

        public int? Badge { get; set; }

        public int? ManageExternalQueries { get; set; }
    }

    public class Permissions : IMetadata
    {
        public int PermissionId { get; set; }

        public string UserType { get; set; }

        public int? UserId { get; set; }

        public int? UserGroupId { get; set; }

        public string ObjectType { get; set; }

        public int? DatabaseId { get; set; }

        public int RoleId { get; set; }

        public DateTime CreationDate { get; set; }

        public string CreatedBy { get; set; }

        public DateTime LastModificationDate { get; set; }

        public string ModifiedBy { get; set; }

        public int? SourceId { get; set; }

        public virtual Roles Role { get; set; }

        public virtual Licenses User { get; set; }

        public virtual UserGroups UserGroup { get; set; }
    }

    /// <summary>
    /// Each of these small types pairs an object with a user, except PermissionsGlossariesV, which
    /// uses DatabaseId in place of ObjectId. None has an Id property, so none gets a key by Entity
    /// Framework naming convention.
    /// </summary>
    public class PermissionsAreasV
    {
        public int ObjectId { get; set; }

        public int UserId { get; set; }
    }

    public class PermissionsColumnsV
    {
        public int ObjectId { get; set; }

        public int UserId { get; set; }
    }

    public class PermissionsDatabasesV
    {
        public int ObjectId { get; set; }

        public int UserId { get; set; }
    }

    public class PermissionsGlossariesV
    {
        public int DatabaseId { get; set; }

        public int UserId { get; set; }
    }

    public class PermissionsLookupsV
    {
        public int ObjectId { get; set; }

        public int UserId { get; set; }
    }

    /// <summary>
    /// Adds an ObjectId to the PermissionObject values, so one instance states one user's
    /// permissions on one object.
    /// </summary>
    public class PermissionsObjectFullModel : PermissionObject
    {
        public int ObjectId { get; set; }

        /// <summary>
        /// Must be declared explicitly, because the two-argument constructor removes the implicit
        /// parameterless one. PermissionsProceduresFullV's implicit constructor calls this one.
        /// </summary>
        public PermissionsObjectFullModel()
        {
        }

        /// <summary>
        /// ObjectId is set before the null check. For example, new PermissionsObjectFullModel(7,
        /// null) returns ObjectId 7, UserId 0 and every permission null.
        /// </summary>
        public PermissionsObjectFullModel(int objectId, IPermissionsFull permissionObject)
        {
            this.ObjectId = objectId;
            if (permissionObject == null)
            {
                return;
            }

            // Copies each of the sixteen members that PermissionObject declares, in a different
            // order from their declarations. A member added to PermissionObject needs its own line
            // here, or it keeps its default. All values are value types, so later changes to
            // permissionObject do not reach this instance.
            this.UserId = permissionObject.UserId;
            this.WebAccess = permissionObject.WebAccess;
            this.DocumentationView = permissionObject.DocumentationView;
            this.DocumentationEdit = permissionObject.DocumentationEdit;
            this.CommunityView = permissionObject.CommunityView;
            this.CommunityEdit = permissionObject.CommunityEdit;
            this.SourceConnectionView = permissionObject.SourceConnectionView;
            this.ProfilingViewDistribution = permissionObject.ProfilingViewDistribution;
            this.ProfilingViewData = permissionObject.ProfilingViewData;
            this.ScriptsView = permissionObject.ScriptsView;
            this.SchemaChangesView = permissionObject.SchemaChangesView;
            this.Admin = permissionObject.Admin;
            this.HistoryView = permissionObject.HistoryView;
            this.Badge = permissionObject.Badge;
            this.AiDescriptionGenerate = permissionObject.AiDescriptionGenerate;
            this.ManageExternalQueries = permissionObject.ManageExternalQueries;
        }
    }

    /// <summary>
    /// Adds nothing to its base. C# does not inherit constructors, so this type has only its
    /// implicit parameterless constructor; the copy constructor is available only by constructing
    /// PermissionsObjectFullModel itself.
    /// </summary>
    public class PermissionsProceduresFullV : PermissionsObjectFullModel
    {
    }

    public class PermissionsProceduresV
    {
        public int ObjectId { get; set; }

        public int UserId { get; set; }
    }

    public class PermissionsReportColumnsV
    {
        public int ObjectId { get; set; }

        public int UserId { get; set; }
    }

    public class PermissionsReportsV
    {
        public int ObjectId { get; set; }

        public int UserId { get; set; }
    }

    public class PermissionsTablesV
    {
        public int ObjectId { get; set; }

        public int UserId { get; set; }
    }

    public class PermissionsTermsV
    {
        public int ObjectId { get; set; }

        public int UserId { get; set; }
    }

    /// <summary>
    /// One event within a portal session. SessionId ties it to Sessions, ObjectType and ObjectId
    /// name the object involved, and EventDuration is a long whose unit this class does not state.
    /// </summary>
    public class PortalActivityLogs : IMetadata
    {
        public int ActivityLogId { get; set; }
        public int SessionId { get; set; }
        public int ObjectId { get; set; }
        public string ObjectType { get; set; }
        public string Section { get; set; }
        public DateTime EventDate { get; set; }
        public long EventDuration { get; set; }
        public string EventUrl { get; set; }
        public string Status { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }

        public virtual Sessions Session { get; set; }
    }

    /// <summary>
    /// Extends BaseDatabaseObject with procedure-specific fields, its parameters, its module links
    /// and an optional linked source.
    /// </summary>
    public class Procedures : BaseDatabaseObject, IScript, IBaseDatabaseObjectTreeNode
    {
        public Procedures()
        {
            Parameters = new List<Parameters>();
            ProceduresModules = new List<ProceduresModules>();
        }

        public int ProcedureId { get; set; }

        public string DefinitionChecksum { get; set; }

        public string DefinitionParserVersion { get; set; }

        public string DefinitionParserSqlDialect { get; set; }

        public string FunctionType { get; set; }

        public string Language { get; set; }

        /// <summary>
        /// Nullable, so a procedure can exist with no linked source; this property is the reverse
        /// side of LinkedSources.Procedures.
        /// </summary>
        public int? LinkedSourceId { get; set; }

        public virtual LinkedSources LinkedSource { get; set; }

        public virtual ICollection<Parameters> Parameters { get; set; }

        public virtual ICollection<ProceduresModules> ProceduresModules { get; set; }

        /// <summary>
        /// NotMapped keeps Entity Framework from mapping Id as a column of its own. The override
        /// forwards to ProcedureId, so code that sees only the base type reads and writes the real
        /// key: setting Id = 42 sets ProcedureId to 42, and reading Id returns it.
        /// </summary>
        [NotMapped]
        public override int Id
        {
            get
            {
                return ProcedureId;
            }
            set
            {
                ProcedureId = value;
            }
        }
    }
}
