/*
 * Declares a single method that returns a user login as a string.
 */
namespace Brivitro.Data.Base.Tools;

public interface ILoginStrategy
{
    string GetUserLogin();
}
