/*
 * Sources of object comments to load; numbering follows declaration order from 0.
 */
namespace Brivitro.App.Tools;

public enum LoadObjectTypeEnum
{
    ExtendedPropertiesObjects, 
    OracleComments,
    PostgreComments,
    SnowflakeComments,
    TableauComments
}
