/*
 * The default strategy always reports 420 and ignores set calls. Both methods are virtual, so
 * subclasses can change this.
 */
namespace Brivitro.Import.Tools.SqlCommands
{
    public class DefaultConnectionTimeoutStrategy : IConnectionTimeoutStrategy
    {
        protected const int DEFAULT_TIMEOUT = 420;
        public virtual int GetConnectionTimeout()
        {
            return DEFAULT_TIMEOUT;
        }

        public virtual void SetConnectionTimeout(int timeout)
        {
       
        }
    }
}
