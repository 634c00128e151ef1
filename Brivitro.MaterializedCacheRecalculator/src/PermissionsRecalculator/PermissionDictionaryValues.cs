/*
 * String constants naming permission object types. RecalculateTask compares REPORTING and
 * REPOSITORY against its argument before trying the enum conversion.
 */
namespace Brivitro.PermissionsRecalculator;

public static class PermissionDictionaryValues
{
    public const string PERMISSION_DATABASE = "DATABASE";
    public const string PERMISSION_GLOSSARY = "GLOSSARY";
    public const string PERMISSION_REPORTING = "REPORTING";
    public const string PERMISSION_DOMAIN = "DOMAIN";
    public const string PERMISSION_AREA = "AREA";
    public const string PERMISSION_REPOSITORY = "REPOSITORY";
}
