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
        /// Keys that the id rule does not find: several columns, or a column not named after the table.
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
                if (scheduler)
                {
                    entity.ToTable(type.Name, SchedulerSchema);
                }
                else
                {
                    entity.ToTable(ToSnakeCase(type.Name));
                }

                foreach (var property in ScalarProperties(type))
                {
                    entity.Property(property.Name).HasColumnName(scheduler ? property.Name : ToSnakeCase(property.Name));
                }

                var key = Keys.TryGetValue(type, out var keyNames) ? keyNames : FindIdProperty(type);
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
                    var foreignKey = GetProperty(type, navigation.Name + "Id");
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
        /// Table, column, property: snake_case with a separate part for each run of digits,
        /// except the numbered custom field columns field1 ... field100.
        /// </summary>
        private static string ToSnakeCase(string name)
        {
            if (name.StartsWith("Field", StringComparison.Ordinal) && name.Length > 5 && name.Skip(5).All(char.IsDigit))
            {
                return name.ToLowerInvariant();
            }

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
                    var digitStartsPart = char.IsDigit(c) && !char.IsDigit(previous);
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

            return GetProperty(type, "Id") != null ? new[] { "Id" } : null;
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

            if (word.EndsWith("sses", StringComparison.Ordinal) || word.EndsWith("xes", StringComparison.Ordinal))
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
                || underlying == typeof(TimeSpan) || underlying == typeof(Guid) || underlying == typeof(byte[]);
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
