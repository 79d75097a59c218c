namespace Utils
{
    /// <summary>
    /// Keeps a password encrypted in the project and gateway files: Encapsulate encrypts, Unbox decrypts.
    /// The real key is not part of this source; the placeholder keeps files this program wrote readable.
    /// </summary>
    public static class PasswordProperty
    {
        private const string Passphrase = "PASSWORD_PROPERTY_KEY_PLACEHOLDER";

        public static string Encapsulate(string password)
        {
            return string.IsNullOrEmpty(password) ? string.Empty : Rijndael.EncryptString(password, Passphrase);
        }

        public static string Unbox(string encrypted)
        {
            return string.IsNullOrEmpty(encrypted) ? string.Empty : Rijndael.DecryptString(encrypted, Passphrase);
        }
    }
}
