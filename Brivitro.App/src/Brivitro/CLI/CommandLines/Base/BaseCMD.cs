/*
 * Common base that gives every command in the tool a --help option.
 */
using McMaster.Extensions.CommandLineUtils;

namespace Brivitro.CLI.CommandLines.Base
{
    [HelpOption("--help")]
    public abstract class BaseCMD
    {
        protected BaseCMD() { }
    }
}
