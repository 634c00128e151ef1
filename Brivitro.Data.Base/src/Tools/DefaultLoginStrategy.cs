/*
 * Fallback login strategy that always returns an empty user login.
 */
using System;

namespace Brivitro.Data.Base.Tools;

public class DefaultLoginStrategy : ILoginStrategy
{
    public string GetUserLogin()
    {
        return String.Empty;
    }
}
