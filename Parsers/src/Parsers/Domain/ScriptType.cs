/*
 * Names the kind of SQL script: a SELECT, a create, alter or create-or-alter of a table, view,
 * procedure, function or package, or a trigger creation.
 */
namespace Parsers.Domain
{
    public enum ScriptType
    {
        SELECT,
        CREATE_TABLE,
        ALTER_TABLE,
        CREATE_OR_ALTER_TABLE,
        CREATE_VIEW,
        ALTER_VIEW,
        CREATE_OR_ALTER_VIEW,
        CREATE_PROCEDURE,
        ALTER_PROCEDURE,
        CREATE_OR_ALTER_PROCEDURE,
        CREATE_FUNCTION,
        ALTER_FUNCTION,
        CREATE_OR_ALTER_FUNCTION,
        CREATE_PACKAGE,
        ALTER_PACKAGE,
        CREATE_OR_ALTER_PACKAGE,
        CREATE_TRIGGER
    }
}
