/*
 * Holds string constants shared across the connector, such as the unpublished label.
 */
namespace Brivitro.QlikSenseConnector.Consts;

public class QlikConsts
{
    public const string UNPUBLISHED = "Unpublished";
}
