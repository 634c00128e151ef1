using McMaster.Extensions.CommandLineUtils;

namespace Brivitro.CLI.CommandLines.Base
{
    public abstract class CommandLine : BaseCMD
    {
        public abstract void Run();

        /// <summary>
        /// Any exception is printed along with its inner message and never rethrown, so the exit
        /// code does not show a failure.
        /// </summary>
        public void OnExecute(CommandLineApplication app)
        {
            try
            {
                Run();
                // Printed only when Run finished without throwing.
                Console.WriteLine("Done");
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message.ToString());
                Console.WriteLine(exc.InnerException?.Message);
            }
        }
    }

    public abstract class CommandLineAsync : BaseCMD
    {
        public abstract Task Run();

        /// <summary>
        /// Same handling as the synchronous version, but awaits Run first.
        /// </summary>
        public async Task OnExecute(CommandLineApplication app)
        {
            try
            {
                await Run();

                Console.WriteLine("Done");
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message.ToString());
                Console.WriteLine(exc.InnerException?.Message);
            }
        }
    }
}
