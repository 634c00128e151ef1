using System.Collections.Generic;
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.ObjectTypesSupport
{
    /// <summary>
    /// Facts about an object type that every layer shares: its names, where the repository keeps it
    /// and which features its objects have.
    /// </summary>
    public interface IObjectTypeSupportShared
    {
        SharedObjectTypeEnum.ObjectType ObjectType { get; }
        IList<SharedObjectTypeGroupEnum.ObjectTypeGroup> ObjectTypeGroups { get; }
        string TypeString { get; }
        string TableName { get; }
        string MenuString { get; }
        string ShortString { get; }
        bool? IsFromDatabase { get; }
        string KeyFieldName { get; }
        bool? IsTermLinkable { get; }
        bool? IsDomainLinkable { get; }
        bool? IsRegularObject { get; }
        bool? IsVisibleInTree { get; }
        string StringForFollowing { get; }
        string SingleString { get; }
        bool IsFolder { get; }
        bool IsContainer { get; }
        bool IsLinkableContainer { get; }
        List<SharedDatabaseClassEnum.DatabaseClass> DatabaseClasses { get; }
        bool HasDefinition { get; }
        bool HasName { get; }
        bool HasTitle { get; }
        bool HasDescriptionSearch { get; }
        bool HasTriggers { get; }
        bool HasRelations { get; }
        bool HasUniqueKeys { get; }
        bool HasDependencies { get; }
        bool HasSchema { get; }
        bool HasLocation { get; }
        bool HasModules { get; }
        bool HasLinkedTerms { get; }
        bool CanBeAddedToIgnored { get; }
        bool CanBeAddedToERD { get; }
        int? TreeOrderNumber { get; }
        bool IsCoreObject { get; }
        string WebCatalogFolder { get; }
        /// <summary>
        /// The shared support behind this one; the shared support itself for a shared one.
        /// </summary>
        IObjectTypeSupportShared SharedObjectTypeSupport { get; }
        bool HasLinkedSource { get; }
        bool HasWorkflow { get; }
        bool HasDataLineage { get; }
        bool IsParsable { get; }
    }
}
