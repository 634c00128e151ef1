/*
 * Internal contract for commands carrying an optional, settable 64-bit execution id.
 */
namespace Brivitro.App.Tools.CommandLine.Xml;

internal interface ICommandWithExecutionId
{
    public long? ExecutionId { get; set; }
}
