/*
 * Two base classes run a command's work and turn the outcome into a process exit code. The
 * command-line library calls OnExecute, which calls the derived Run; a normal return prints Done
 * and yields 0, while a thrown exception prints its message and yields 1. CommandLineAsync does
 * the same for work that returns a Task.
 */
using McMaster.Extensions.CommandLineUtils;

namespace Brivitro.CLI.CommandLines.Base
{
    public abstract class CommandLine : BaseCMD
    {
        public abstract void Run();

        /// <summary>
        /// Any exception is printed along with its inner message and the exit code 1 is
        /// returned, so the exit code shows a failure.
        /// </summary>
        public int OnExecute(CommandLineApplication app)
        {
            try
            {
                Run();
                Console.WriteLine("Done");
                return 0;
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message.ToString());
                // Prints an empty line when there is no inner exception.
                Console.WriteLine(exc.InnerException?.Message);
                return 1;
            }
        }
    }

    public abstract class CommandLineAsync : BaseCMD
    {
        public abstract Task Run();

        public async Task<int> OnExecute(CommandLineApplication app)
        {
            try
            {
                await Run();

                Console.WriteLine("Done");
                return 0;
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message.ToString());
                Console.WriteLine(exc.InnerException?.Message);
                return 1;
            }
        }
    }
}
