/*
 * Holds a login and a password as two plain settable strings.
 */
namespace Brivitro.Repository.RepositoryAccess
{

    public class DedicatedUser
    {
        public string Login { get; set; }
        public string Password { get; set; }
    }
}
