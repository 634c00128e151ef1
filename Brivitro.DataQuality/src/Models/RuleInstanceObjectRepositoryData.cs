/*
 * Record of column and table details with a database type; ColumnId, unlike TableId, is nullable.
 */
namespace Brivitro.DataQuality.Models;
public record RuleInstanceObjectRepositoryData(string ColumnName, int? ColumnId, string ColumnStatus, string TableName, string TableSchema, int TableId, string TableStatus, Brivitro.Shared.Enums.SharedDatabaseTypeEnum.DatabaseType DatabaseType);
