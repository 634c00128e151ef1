/*
 * Returns the caller's member name, which CallerMemberName fills in when the argument is omitted.
 */
using System.Runtime.CompilerServices;

namespace Brivitro.Data.Base.Tools;

public static class MethodName
{
    public static string GetMethodName([CallerMemberName] string name = null)
    {
        return name;
    }
}
