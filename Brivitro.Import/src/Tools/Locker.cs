/*
 * Holds a settable cancellation flag that starts out false.
 */
namespace Brivitro.Import.Tools
{
    public class Locker
    {
        public bool IsCanceled { get; set; }

        public Locker()
        {
            IsCanceled = false;
        }
    }
}
