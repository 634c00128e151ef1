/*
 * Describes a restriction text together with the database type it targets, or whether it applies
 * to all databases; every value is fixed by the constructor.
 */
using Brivitro.Shared.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Brivitro.DataQuality.Models.JsonParsers;

public sealed class RuleRestriction
{
    [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
    [JsonConverter(typeof(StringEnumConverter))]
    public SharedDatabaseTypeEnum.DatabaseType? DatabaseType { get; }
    /// <summary>
    /// Not serialized; it gives an empty string when no database type is set, and otherwise the
    /// shared enum's string form.
    /// </summary>
    [JsonIgnore]
    public string DatabaseTypeString => DatabaseType == null ? string.Empty : SharedDatabaseTypeEnum.TypeToString(DatabaseType);
    /// <summary>
    /// Omitted from the JSON when it is false.
    /// </summary>
    [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
    public bool AppliesToAllDatabases { get; }
    public string Restriction { get; }

    public RuleRestriction(SharedDatabaseTypeEnum.DatabaseType? databaseType, bool appliesToAllDatabases, string restriction)
    {
        DatabaseType = databaseType;
        AppliesToAllDatabases = appliesToAllDatabases;
        Restriction = restriction;
    }
}
