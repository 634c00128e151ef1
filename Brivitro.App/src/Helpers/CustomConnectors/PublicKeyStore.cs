/*
 * Holds a fixed set of RSA public keys in RSAKeyValue XML form and answers whether a given key
 * string is one of them. Matching is exact and case-sensitive on the whole string, so any
 * difference in whitespace or encoding counts as a different key.
 */
using System.Collections.Generic;

namespace Brivitro.App.Helpers.CustomConnectors
{
    public static class PublicKeyStore
    {
        private static readonly HashSet<string> publicKeys = new HashSet<string>
        {
            @"<RSAKeyValue><Modulus>y9JBqKzR+RB1y/eeX2WtISSn8hWrb5OJ/eSGQghNN9xg+rLh0IrdeyruucVH0b8PzEVnrhNcKTDJ571YwWof8rl/kQlrSSWqWmM6KMthoS6TSkd9Dw7qolGo1Fu2SFANc34qRjEAMzIMDWAWJ2TOdNNYWTx25Tl0zHA8iVdxmPZoyNHVDOrvGPHsBHYWCx+RX7xU8NhGtADUSDI9DrD00Nfmu4mai+sYdDZLhx62GTUoe8VnJLwxc5v0I2YCtfwghUzCbvWhDpiwUHoV5Da38btY7GyAmk6gvvY6PJAohg+6EAGEXuerWiMROro1UtwCklEJ/7Mg9u2eE/HaZ6gMEitDblYsqzBxZNECRXUrzlOUozVBKjYV+xHrPy3UbR5KdMnoH2fSnQKDm8/AaK9dNL6hVSldXNdTedvo396x+mape3PudJEOo6bgrkS+Dd6FbA8nzbhYj7rQ//YXeHGx+HN+tdpgLTQ0g4cla1Y81pHmSmN215akgWjF7YCe9E6/</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>"
        };

        public static bool ContainsKey(string key)
        {
            return publicKeys.Contains(key);
        }
    }
}
