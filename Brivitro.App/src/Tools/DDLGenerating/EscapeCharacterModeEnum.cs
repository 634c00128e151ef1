/*
 * Escape styles for generated DDL identifiers, with None as the default zero value.
 */
namespace Brivitro.App.Tools.DDLGenerating
{
    public enum EscapeCharacterModeEnum
    {
        None,
        SQLServerLike,
        MySQLLike,
        OracleLike
    }
}
