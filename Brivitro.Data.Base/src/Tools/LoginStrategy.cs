/*
 * Keeps one process-wide login strategy in a static field, starting with the default. SetStrategy
 * or the one-argument constructor replaces it for every later GetUserName call.
 */
namespace Brivitro.Data.Base.Tools;

public class LoginStrategy
{
    private static ILoginStrategy strategy = new DefaultLoginStrategy();

    public LoginStrategy()
    {
    }

    public LoginStrategy(ILoginStrategy strategy)
    {
        LoginStrategy.strategy = strategy;
    }

    public static void SetStrategy(ILoginStrategy strategy)
    {
        LoginStrategy.strategy = strategy;
    }

    public static string GetUserName()
    {
        return strategy.GetUserLogin();
    }
}
