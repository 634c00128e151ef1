/*
 * Returns the caller's member name, which CallerMemberName supplies when no argument is passed.
 */
using System.Runtime.CompilerServices;

namespace Brivitro.DataSources.DbConnection.Support.Tools
{
    public static class MethodName
    {
        public static string GetMethodName([CallerMemberName] string name = null)
        {
            return name;
        }
    }
}
