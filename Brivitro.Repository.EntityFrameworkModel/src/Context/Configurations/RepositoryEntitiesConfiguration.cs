using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Reflection;
using System.Text;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Brivitro.Repository.EntityFrameworkModel.Context.Configurations
{
    /// <summary>
    /// Maps the entity sets of the context to the repository schema. The repository names its
    /// tables and columns in snake_case after the entity and property names (Tables -> tables,
    /// TableId -> table_id, CustomField1Id -> custom_field_1_id, Field1 -> field1); the scheduler
    /// tables keep their own names in the Scheduler schema. Each table's key is its own id
    /// property (TableId for tables), and each reference navigation uses the property named after
    /// it with an Id suffix as its foreign key (Classificators.CustomField1 -> CustomField1Id).
    /// Runs before the query-result mappings, so their specific settings win.
    /// </summary>
    internal static class RepositoryEntitiesConfiguration
    {
        /// <summary>
        /// Schema of the scheduler's job storage (see the scheduler's storage options).
        /// </summary>
        private const string SchedulerSchema = "Scheduler";

        /// <summary>
        /// Tables of the scheduler's job storage; their columns carry the property names as they are.
        /// </summary>
        private static readonly HashSet<Type> SchedulerEntities = new HashSet<Type>
        {
            typeof(AggregatedCounter), typeof(Counter), typeof(Hash), typeof(Job), typeof(JobParameter),
            typeof(JobQueue), typeof(List), typeof(Schema), typeof(Server), typeof(State)
        };

        /// <summary>
        /// Keys that the id rule does not find: several columns, or a column not named after the table;
        /// the import staging tables keep their row id beside the id of the row they stage (TableId).
        /// </summary>
        private static readonly Dictionary<Type, string[]> Keys = new Dictionary<Type, string[]>
        {
            [typeof(AggregatedCounter)] = new[] { nameof(AggregatedCounter.Key) },
            [typeof(Counter)] = new[] { nameof(Counter.Key), nameof(Counter.Id) },
            [typeof(Hash)] = new[] { nameof(Hash.Key), nameof(Hash.Field) },
            [typeof(JobParameter)] = new[] { nameof(JobParameter.JobId), nameof(JobParameter.Name) },
            [typeof(JobQueue)] = new[] { nameof(JobQueue.Queue), nameof(JobQueue.Id) },
            [typeof(List)] = new[] { nameof(List.Key), nameof(List.Id) },
            [typeof(Schema)] = new[] { nameof(Schema.Version) },
            [typeof(State)] = new[] { nameof(State.JobId), nameof(State.Id) },
            [typeof(ColumnProfile)] = new[] { nameof(ColumnProfile.ValueId) },
            [typeof(UsersUserGroups)] = new[] { nameof(UsersUserGroups.Id) },
            [typeof(Configuration)] = new[] { nameof(Configuration.Key) },
            [typeof(DqRuleDefinitions)] = new[] { nameof(DqRuleDefinitions.RuleId) },
            [typeof(ExplorerKeywords)] = new[] { nameof(ExplorerKeywords.Keyword) },
            [typeof(ExplorerNames)] = new[] { nameof(ExplorerNames.Name) },
            [typeof(Models.Version)] = new[] { nameof(Models.Version.VersionEntryId) },
            [typeof(SuggestionsDqColumnRules)] = new[] { nameof(SuggestionsDqColumnRules.SuggestionId) },
            [typeof(SuggestionsGlossaryTerms)] = new[] { nameof(SuggestionsGlossaryTerms.SuggestionId) },
            [typeof(SuggestionsLookups)] = new[] { nameof(SuggestionsLookups.SuggestionId) },
            [typeof(SuggestionsLookupsColumnLinks)] = new[] { nameof(SuggestionsLookupsColumnLinks.SuggestionId) },
            [typeof(SuggestionsLookupsTermLinks)] = new[] { nameof(SuggestionsLookupsTermLinks.SuggestionId) },
            [typeof(SuggestionsPrimaryKeys)] = new[] { nameof(SuggestionsPrimaryKeys.SuggestionId) },
            [typeof(SuggestionsDqColumnRulesDetails)] = new[] { nameof(SuggestionsDqColumnRulesDetails.RowId) },
            [typeof(SuggestionsGlossaryTermsDetails)] = new[] { nameof(SuggestionsGlossaryTermsDetails.RowId) },
            [typeof(SuggestionsLookupsColumnLinksDetails)] = new[] { nameof(SuggestionsLookupsColumnLinksDetails.RowId) },
            [typeof(SuggestionsLookupsDetails)] = new[] { nameof(SuggestionsLookupsDetails.RowId) },
            [typeof(SuggestionsLookupsTermLinksDetails)] = new[] { nameof(SuggestionsLookupsTermLinksDetails.RowId) },
            [typeof(TmpImportColumns)] = new[] { nameof(TmpImportColumns.Id) },
            [typeof(TmpImportDependencies)] = new[] { nameof(TmpImportDependencies.Id) },
            [typeof(TmpImportParameters)] = new[] { nameof(TmpImportParameters.Id) },
            [typeof(TmpImportProcedures)] = new[] { nameof(TmpImportProcedures.Id) },
            [typeof(TmpImportReports)] = new[] { nameof(TmpImportReports.Id) },
            [typeof(TmpImportTables)] = new[] { nameof(TmpImportTables.Id) },
            [typeof(TmpImportTriggers)] = new[] { nameof(TmpImportTriggers.Id) },
        };

        /// <summary>
        /// Tables without a key of their own that only the repository's SQL fills: the
        /// materialized caches, the daily warehouse figures, the object keywords and the table
        /// list. Views (names ending in V) are keyless too.
        /// </summary>
        private static readonly HashSet<Type> KeylessEntities = new HashSet<Type>
        {
            typeof(CacheAreaAncestors), typeof(CacheDataFlows),
            typeof(CachePermissionsAreas), typeof(CachePermissionsAreasFull),
            typeof(CachePermissionsDatabases), typeof(CachePermissionsDatabasesFull),
            typeof(CachePermissionsDomains), typeof(CachePermissionsDomainsFull),
            typeof(CachePermissionsRepository), typeof(CachePermissionsRepositoryFull),
            typeof(DwhAssetsSchemaChanges), typeof(DwhDatabasesDaily), typeof(DwhDatabasesTypesDaily),
            typeof(DwhDqRuleInstancesDaily), typeof(ObjectKeywords), typeof(SysTables)
        };

        /// <summary>
        /// Sets the entity sets of the context that hold repository tables: those of the Models
        /// namespace; the query results of the other namespaces (and DependencyQueryModel) are
        /// mapped by their own configuration classes.
        /// </summary>
        public static void Configure(ModelBuilder modelBuilder)
        {
            var entityTypes = typeof(RepositoryDbContext).GetProperties()
                .Where(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(DbSet<>))
                .Select(p => p.PropertyType.GetGenericArguments()[0])
                .Where(t => t.Namespace == typeof(Tables).Namespace && t != typeof(DependencyQueryModel))
                .Distinct()
                .ToList();
            var entitySet = new HashSet<Type>(entityTypes);

            foreach (var type in entityTypes)
            {
                var entity = modelBuilder.Entity(type);
                var scheduler = SchedulerEntities.Contains(type);
                var view = type.Name.EndsWith("V", StringComparison.Ordinal);
                if (scheduler)
                {
                    entity.ToTable(type.Name, SchedulerSchema);
                }
                else if (view)
                {
                    entity.ToView(ToSnakeCase(type.Name));
                }
                else
                {
                    entity.ToTable(ToSnakeCase(type.Name));
                }

                foreach (var property in ScalarProperties(type))
                {
                    entity.Property(property.Name).HasColumnName(scheduler ? property.Name : ColumnName(type, property.Name));
                }

                if (type == typeof(UserConnections))
                {
                    // The connection's id column is connection_id (see the repository's table definitions).
                    entity.Property(nameof(UserConnections.UserConnectionId)).HasColumnName("connection_id");
                }

                var key = view || KeylessEntities.Contains(type) ? null
                    : Keys.TryGetValue(type, out var keyNames) ? keyNames : FindIdProperty(type);
                if (key != null)
                {
                    entity.HasKey(key);
                }
                else
                {
                    entity.HasNoKey();
                }
            }

            foreach (var type in entityTypes)
            {
                foreach (var navigation in ReferenceNavigations(type, entitySet))
                {
                    var principal = navigation.PropertyType;
                    var foreignKey = GetProperty(type, ForeignKeyName(navigation.Name));
                    var inverse = FindInverse(principal, type, navigation);
                    var relation = modelBuilder.Entity(type)
                        .HasOne(principal, navigation.Name)
                        .WithMany(inverse?.Name);
                    if (foreignKey != null)
                    {
                        relation.HasForeignKey(foreignKey.Name);
                    }
                }
            }
        }

        /// <summary>
        /// The foreign key of a navigation: its name with Id; a navigation named after a column of
        /// its own (Term -> TermNavigation) drops the Navigation suffix first.
        /// </summary>
        private static string ForeignKeyName(string navigationName)
        {
            const string suffix = "Navigation";
            var name = navigationName.EndsWith(suffix, StringComparison.Ordinal)
                ? navigationName.Substring(0, navigationName.Length - suffix.Length)
                : navigationName;
            return name + "Id";
        }

        /// <summary>
        /// A property named after its entity with a 1 added (Version.Version1) holds the column
        /// named after the entity.
        /// </summary>
        private static string ColumnName(Type type, string propertyName)
        {
            return ToSnakeCase(propertyName == type.Name + "1" ? type.Name : propertyName);
        }

        /// <summary>
        /// Table, column, property: snake_case; a run of digits inside the name is a part of its
        /// own (CustomField1Id -> custom_field_1_id), digits at the end stay with their word
        /// (Field1 -> field1, Param10 -> param10).
        /// </summary>
        private static string ToSnakeCase(string name)
        {
            var builder = new StringBuilder();
            for (var i = 0; i < name.Length; i++)
            {
                var c = name[i];
                if (i > 0)
                {
                    var previous = name[i - 1];
                    var upperStartsWord = char.IsUpper(c)
                        && (char.IsLower(previous) || char.IsDigit(previous)
                            || (char.IsUpper(previous) && i + 1 < name.Length && char.IsLower(name[i + 1])));
                    var digitStartsPart = char.IsDigit(c) && !char.IsDigit(previous)
                        && name.Skip(i).Any(char.IsLetter);
                    if (upperStartsWord || digitStartsPart)
                    {
                        builder.Append('_');
                    }
                }

                builder.Append(char.ToLowerInvariant(c));
            }

            return builder.ToString();
        }

        /// <summary>
        /// The id property of a table: Id, or the name of the entity (or its last words) in the
        /// singular followed by Id, e.g. Tables -> TableId, GlossaryTermTypes -> TermTypeId,
        /// DataFlows -> FlowId. Null when the entity has none.
        /// </summary>
        private static string[] FindIdProperty(Type type)
        {
            var words = SplitWords(type.Name);
            for (var start = 0; start < words.Count; start++)
            {
                var tail = words.Skip(start).ToList();
                var last = tail[tail.Count - 1];
                var candidates = new[]
                {
                    string.Concat(tail.Take(tail.Count - 1)) + Singular(last) + "Id",
                    string.Concat(tail.Select(Singular)) + "Id",
                    string.Concat(tail) + "Id"
                };
                foreach (var candidate in candidates)
                {
                    if (GetProperty(type, candidate) != null && IsScalar(GetProperty(type, candidate).PropertyType))
                    {
                        return new[] { candidate };
                    }
                }
            }

            var first = Singular(words[0]);
            var others = new[]
            {
                first + string.Concat(words.Skip(1)) + "Id",
                first + Singular(words[words.Count - 1]) + "Id",
                "Id"
            };
            var found = others.FirstOrDefault(candidate => GetProperty(type, candidate) != null);
            return found != null ? new[] { found } : null;
        }

        private static List<string> SplitWords(string name)
        {
            return ToSnakeCase(name).Split('_')
                .Select(w => char.ToUpperInvariant(w[0]) + w.Substring(1))
                .ToList();
        }

        private static string Singular(string word)
        {
            if (word.EndsWith("ies", StringComparison.Ordinal))
            {
                return word.Substring(0, word.Length - 3) + "y";
            }

            if (word.EndsWith("sses", StringComparison.Ordinal) || word.EndsWith("uses", StringComparison.Ordinal)
                || word.EndsWith("xes", StringComparison.Ordinal))
            {
                return word.Substring(0, word.Length - 2);
            }

            if (word.EndsWith("s", StringComparison.Ordinal) && !word.EndsWith("ss", StringComparison.Ordinal))
            {
                return word.Substring(0, word.Length - 1);
            }

            return word;
        }

        /// <summary>
        /// The collection on the principal that lists the dependents of this navigation: the one
        /// named after the dependent and the navigation (Tables.TablesRelationsFkTable for
        /// TablesRelations.FkTable), else the only collection of the dependent when the dependent
        /// has only this navigation to the principal.
        /// </summary>
        private static PropertyInfo FindInverse(Type principal, Type dependent, PropertyInfo navigation)
        {
            var collections = principal.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => !IsNotMapped(p) && CollectionElement(p.PropertyType) == dependent)
                .ToList();
            var named = collections.FirstOrDefault(p => p.Name == dependent.Name + navigation.Name);
            if (named != null)
            {
                return named;
            }

            var navigationsToPrincipal = dependent.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Count(p => !IsNotMapped(p) && p.PropertyType == principal);
            return collections.Count == 1 && navigationsToPrincipal == 1 ? collections[0] : null;
        }

        private static IEnumerable<PropertyInfo> ReferenceNavigations(Type type, HashSet<Type> entities)
        {
            return type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => !IsNotMapped(p) && p.CanWrite && entities.Contains(p.PropertyType));
        }

        private static IEnumerable<PropertyInfo> ScalarProperties(Type type)
        {
            return type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.GetSetMethod() != null && p.GetIndexParameters().Length == 0
                    && !IsNotMapped(p) && IsScalar(p.PropertyType));
        }

        private static PropertyInfo GetProperty(Type type, string name)
        {
            return type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.Name == name && !IsNotMapped(p))
                .OrderBy(p => p.DeclaringType == type ? 0 : 1)
                .FirstOrDefault();
        }

        private static bool IsNotMapped(PropertyInfo property)
        {
            return property.GetCustomAttribute<NotMappedAttribute>(true) != null;
        }

        private static bool IsScalar(Type type)
        {
            var underlying = Nullable.GetUnderlyingType(type) ?? type;
            return underlying.IsPrimitive || underlying.IsEnum || underlying == typeof(string)
                || underlying == typeof(decimal) || underlying == typeof(DateTime) || underlying == typeof(DateTimeOffset)
                || underlying == typeof(TimeSpan) || underlying == typeof(DateOnly) || underlying == typeof(TimeOnly) || underlying == typeof(Guid) || underlying == typeof(byte[]);
        }

        private static Type CollectionElement(Type type)
        {
            if (type == typeof(string) || !typeof(IEnumerable).IsAssignableFrom(type) || !type.IsGenericType)
            {
                return null;
            }

            return type.GetGenericArguments()[0];
        }
    }
}
