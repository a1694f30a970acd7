/*
 * Makes random salts and derives stored password hashes. Encode is deterministic, so checking a
 * password means encoding it again with the same passes and salt and comparing the strings.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Syvelin.Utilities.Security
{
    /// <summary>
    /// Codificação de passwords: SHA-256 do salt com a password, repetido passes vezes, em base64
    /// (44 caracteres, cabe nas colunas de 256).
    /// </summary>
    public static class SaltEncoder
    {
        private const int SaltBytes = 32;

        public static string NewSalt()
        {
            // 32 random bytes become a 44-character base64 salt.
            return Convert.ToBase64String(RandomNumberGenerator.GetBytes(SaltBytes));
        }

        public static string Encode(int passes, string salt, string password)
        {
            byte[] saltBytes = Encoding.UTF8.GetBytes(salt ?? string.Empty);
            byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes((salt ?? string.Empty) + (password ?? string.Empty)));
            // Each further pass hashes the salt bytes followed by the previous digest; passes of 0
            // or 1 both give just the first hash.
            for (int i = 1; i < passes; i++)
            {
                byte[] buffer = new byte[saltBytes.Length + hash.Length];
                Buffer.BlockCopy(saltBytes, 0, buffer, 0, saltBytes.Length);
                Buffer.BlockCopy(hash, 0, buffer, saltBytes.Length, hash.Length);
                hash = SHA256.HashData(buffer);
            }
            return Convert.ToBase64String(hash);
        }
    }
}
