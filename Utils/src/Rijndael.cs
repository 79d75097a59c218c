using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Utils
{
    /// <summary>
    /// Passphrase-based string encryption for values kept in the registry. The output is Base64 of
    /// salt, IV and the AES (Rijndael, 128-bit block) cipher text; the key is derived from the
    /// passphrase and the salt with PBKDF2.
    /// </summary>
    public static class Rijndael
    {
        private const int SALT_SIZE = 16;
        private const int IV_SIZE = 16;
        private const int KEY_SIZE = 32;
        private const int ITERATIONS = 10000;

        /// <summary>
        /// Each call draws a fresh random salt and IV, so the same text and passphrase give
        /// different output every time.
        /// </summary>
        public static string EncryptString(string text, string passphrase)
        {
            var salt = new byte[SALT_SIZE];
            using (var rng = RandomNumberGenerator.Create())
                rng.GetBytes(salt);

            using (var aes = CreateAes(passphrase, salt))
            using (var output = new MemoryStream())
            {
                aes.GenerateIV();
                // The layout is salt (16 bytes), then IV (16 bytes), then cipher text.
                // DecryptString reads these same offsets, so this order must not change.
                output.Write(salt, 0, salt.Length);
                output.Write(aes.IV, 0, aes.IV.Length);
                using (var crypto = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    var plain = Encoding.UTF8.GetBytes(text);
                    crypto.Write(plain, 0, plain.Length);
                }
                // ToArray runs after the CryptoStream is disposed, because disposal writes the
                // final padded block.
                return Convert.ToBase64String(output.ToArray());
            }
        }

        public static string DecryptString(string text, string passphrase)
        {
            var data = Convert.FromBase64String(text);
            // Input shorter than 32 bytes cannot hold the salt and the IV.
            if (data.Length < SALT_SIZE + IV_SIZE)
                throw new CryptographicException("Encrypted value is too short.");

            var salt = new byte[SALT_SIZE];
            var iv = new byte[IV_SIZE];
            Buffer.BlockCopy(data, 0, salt, 0, SALT_SIZE);
            Buffer.BlockCopy(data, SALT_SIZE, iv, 0, IV_SIZE);

            using (var aes = CreateAes(passphrase, salt))
            using (var decryptor = aes.CreateDecryptor(aes.Key, iv))
            {
                var plain = decryptor.TransformFinalBlock(data, SALT_SIZE + IV_SIZE, data.Length - SALT_SIZE - IV_SIZE);
                return Encoding.UTF8.GetString(plain);
            }
        }

        private static Aes CreateAes(string passphrase, byte[] salt)
        {
            var aes = Aes.Create();
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            // PBKDF2 uses 10000 iterations and yields a 32-byte key (AES-256). Changing either
            // constant makes values stored earlier undecryptable.
            using (var kdf = new Rfc2898DeriveBytes(passphrase, salt, ITERATIONS))
                aes.Key = kdf.GetBytes(KEY_SIZE);
            return aes;
        }
    }
}
