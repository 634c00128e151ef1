/*
 * Declares a progress callback that takes a nullable step, a nullable step count and a message,
 * and returns a CancelArgs whose mutable Cancel flag carries an answer back to the code that
 * invoked it.
 */
namespace Brivitro.Data.Base.Commands.Parameters.Delegates
{
    public class ProgressSupport
    {
        public delegate CancelArgs UpdateProgress(long? step, long? stepsCount, string stepMessage);

        public ProgressSupport() { }

        public class CancelArgs
        {
            private bool _cancel;

            public bool Cancel { get => _cancel; set => _cancel = value; }
            
            public CancelArgs(bool cancel)
            {
                _cancel = cancel;
            }
        }
    }
}
