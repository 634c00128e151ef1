/*
 * Combines an object name with a LIKE pattern into plain text and offers no failure result.
 */
namespace Brivitro.DataQuality.Services.InstanceQueryProcessors;

public interface IRuleLikePatternProcessor
{
    string Process(string objectName, string likePattern);
}
