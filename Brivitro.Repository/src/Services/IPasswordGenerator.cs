/*
 * Declares one password generator whose four counts default to 5, 5, 4, 2.
 */
namespace Brivitro.Repository.Services
{
    public interface IPasswordGenerator
    {
        string GenerateRandomPassword(int lowercaseCount = 5, int uppercaseCount = 5, int numericCount = 4, int specialCount = 2);
    }
}
