/*
 * Computes, once in the constructor, every fixed fact about one object type, such as which
 * features it has, how it is labelled and which repository table and key column it uses. Each
 * value comes from a SharedObjectTypeEnum helper, from the three static type arrays, or from flags
 * derived earlier in the constructor. Every property is get-only and never changes after
 * construction, except that the ObjectTypeGroups list can still be filled by callers.
 * SharedObjectTypeSupport hands back the instance itself through the interface.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.ObjectTypesSupport
{
    /// <summary>
    /// Shared facts of one object type, derived from where the repository keeps its objects
    /// (SharedObjectTypeEnum.TypeTableName): objects of the tables, procedures and reports tables
    /// are regular documented objects; columns are their elements.
    /// </summary>
    public class ObjectTypeSupportShared : IObjectTypeSupportShared
    {
        /// <summary>
        /// Table and View only. Membership sets HasTriggers, HasRelations and HasUniqueKeys
        /// together, so adding a type here turns on all three.
        /// </summary>
        private static readonly SharedObjectTypeEnum.ObjectType[] relationalTypes =
        {
            SharedObjectTypeEnum.ObjectType.Table, SharedObjectTypeEnum.ObjectType.View
        };

        /// <summary>
        /// Only IsCoreObject reads this set, so changing it has no effect on any other flag.
        /// </summary>
        private static readonly SharedObjectTypeEnum.ObjectType[] coreTypes =
        {
            SharedObjectTypeEnum.ObjectType.Table, SharedObjectTypeEnum.ObjectType.View,
            SharedObjectTypeEnum.ObjectType.Procedure, SharedObjectTypeEnum.ObjectType.Function
        };

        /// <summary>
        /// Drives IsContainer alone. IsLinkableContainer is decided separately by
        /// SharedObjectTypeEnum.IsLinkableContainer, so the two flags can differ.
        /// </summary>
        private static readonly SharedObjectTypeEnum.ObjectType[] containerTypes =
        {
            SharedObjectTypeEnum.ObjectType.Database, SharedObjectTypeEnum.ObjectType.Glossary,
            SharedObjectTypeEnum.ObjectType.Domain, SharedObjectTypeEnum.ObjectType.Area
        };

        public ObjectTypeSupportShared(SharedObjectTypeEnum.ObjectType objectType)
        {
            ObjectType = objectType;
            // May be null. KeyFieldName checks for that, and TableName and WebCatalogFolder then
            // stay null.
            string table = SharedObjectTypeEnum.TypeTableName(objectType);
            bool regular = SharedObjectTypeEnum.IsRegularObject(objectType);
            bool tableLike = SharedObjectTypeEnum.IsTableLikeObject(objectType);
            bool procedureLike = SharedObjectTypeEnum.IsProcedureLikeObject(objectType);
            bool element = SharedObjectTypeEnum.IsElementTermLinkable(objectType);
            // Zero-based position of the type in the tree folder order, or -1 when the type is not
            // a tree folder. It feeds both IsVisibleInTree and TreeOrderNumber.
            int treeIndex = Array.IndexOf(SharedObjectTypeEnum.GetTreeFoldersInOrder().ToArray(), objectType);

            // The list always starts empty. The property is get-only, but the list it returns can
            // still be changed.
            ObjectTypeGroups = new List<SharedObjectTypeGroupEnum.ObjectTypeGroup>();
            TypeString = SharedObjectTypeEnum.TypeToString(objectType);
            TableName = table;
            MenuString = SharedObjectTypeEnum.TypeToStringForMenu(objectType);
            ShortString = SharedObjectTypeEnum.TypeToSingleObject(objectType);
            SingleString = SharedObjectTypeEnum.TypeToStringForSingle(objectType);
            StringForFollowing = SharedObjectTypeEnum.TypeToStringForFollowing(objectType);
            // True for regular objects and for types whose elements can be linked to terms.
            // HasName below uses the same rule.
            IsFromDatabase = regular || element;
            // Key column of the object's repository table ("tables" gives "table_id").
            KeyFieldName = table == null ? null : table.Substring(0, table.Length - 1) + "_id";
            IsTermLinkable = SharedObjectTypeEnum.IsTermLinkable(objectType);
            // Besides regular objects, Term is the one extra type that can be linked to a domain.
            // HasWorkflow follows the same rule.
            IsDomainLinkable = regular || objectType == SharedObjectTypeEnum.ObjectType.Term;
            IsRegularObject = regular;
            // A regular object counts as visible even when it is not a tree folder, and its
            // TreeOrderNumber then stays null.
            IsVisibleInTree = treeIndex >= 0 || regular;
            IsFolder = SharedObjectTypeEnum.IsFolder(objectType);
            IsContainer = containerTypes.Contains(objectType);
            IsLinkableContainer = SharedObjectTypeEnum.IsLinkableContainer(objectType);
            // Tests every DatabaseClass value with MayContainObject and keeps the ones that can
            // hold this type. The list is empty when none can.
            DatabaseClasses = Enum.GetValues(typeof(SharedDatabaseClassEnum.DatabaseClass)).Cast<SharedDatabaseClassEnum.DatabaseClass>()
                .Where(databaseClass => SharedDatabaseClassEnum.MayContainObject(databaseClass, objectType))
                .ToList();
            // Procedure-like types and views carry a definition. IsParsable copies this flag, so
            // both always agree.
            HasDefinition = procedureLike || objectType == SharedObjectTypeEnum.ObjectType.View;
            HasName = regular || element;
            HasTitle = true;
            HasDescriptionSearch = true;
            HasTriggers = relationalTypes.Contains(objectType);
            HasRelations = relationalTypes.Contains(objectType);
            HasUniqueKeys = relationalTypes.Contains(objectType);
            HasDependencies = tableLike || procedureLike;
            HasSchema = regular;
            HasLocation = tableLike;
            HasModules = regular;
            // IsTermLinkable is a bool?, and "== true" turns a null into false.
            HasLinkedTerms = IsTermLinkable == true;
            CanBeAddedToIgnored = regular;
            CanBeAddedToERD = tableLike;
            // Converts to a one-based number. For example, treeIndex 0 gives 1 and treeIndex 3
            // gives 4, while -1 gives null.
            TreeOrderNumber = treeIndex >= 0 ? treeIndex + 1 : (int?)null;
            IsCoreObject = coreTypes.Contains(objectType);
            // The folder has the same name as the repository table, and it is null when that table
            // is null.
            WebCatalogFolder = table;
            HasLinkedSource = tableLike || SharedObjectTypeEnum.IsReportLikeObject(objectType);
            HasWorkflow = regular || objectType == SharedObjectTypeEnum.ObjectType.Term;
            HasDataLineage = regular;
            IsParsable = HasDefinition;
        }

        public SharedObjectTypeEnum.ObjectType ObjectType { get; }
        public IList<SharedObjectTypeGroupEnum.ObjectTypeGroup> ObjectTypeGroups { get; }
        public string TypeString { get; }
        public string TableName { get; }
        public string MenuString { get; }
        public string ShortString { get; }
        public bool? IsFromDatabase { get; }
        public string KeyFieldName { get; }
        public bool? IsTermLinkable { get; }
        public bool? IsDomainLinkable { get; }
        public bool? IsRegularObject { get; }
        public bool? IsVisibleInTree { get; }
        public string StringForFollowing { get; }
        public string SingleString { get; }
        public bool IsFolder { get; }
        public bool IsContainer { get; }
        public bool IsLinkableContainer { get; }
        public List<SharedDatabaseClassEnum.DatabaseClass> DatabaseClasses { get; }
        public bool HasDefinition { get; }
        public bool HasName { get; }
        public bool HasTitle { get; }
        public bool HasDescriptionSearch { get; }
        public bool HasTriggers { get; }
        public bool HasRelations { get; }
        public bool HasUniqueKeys { get; }
        public bool HasDependencies { get; }
        public bool HasSchema { get; }
        public bool HasLocation { get; }
        public bool HasModules { get; }
        public bool HasLinkedTerms { get; }
        public bool CanBeAddedToIgnored { get; }
        public bool CanBeAddedToERD { get; }
        public int? TreeOrderNumber { get; }
        public bool IsCoreObject { get; }
        public string WebCatalogFolder { get; }
        public IObjectTypeSupportShared SharedObjectTypeSupport => this;
        public bool HasLinkedSource { get; }
        public bool HasWorkflow { get; }
        public bool HasDataLineage { get; }
        public bool IsParsable { get; }
    }
}
