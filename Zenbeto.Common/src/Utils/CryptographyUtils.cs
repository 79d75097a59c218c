using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Zenbeto.Provisioning.Utils;

namespace Zenbeto.Common.Utils;

/// <summary>
/// A class that can carry out cryptographic functions on a given input
/// </summary>
public static class CryptographyUtils
{
    #region Methods

    /// <summary>
    /// A method that will encrypt a given string using the RijndaelManaged algorithm
    /// </summary>
    /// <param name="passwordToEncrypt">The value to encrypt</param>
    /// <param name="asciikey">A 32 character key that used as the basis for the encryption</param>
    /// <returns>An encrypted string</returns>
    public static string Encrypt(string passwordToEncrypt, string asciikey)
    {
        // Declare the key 
        var Key = Encoding.ASCII.GetBytes(asciikey);
        // ASCII gives one byte per character, so the key length in characters is its length in
        // bytes. CreateEncryptor accepts only 16, 24 or 32 bytes and throws otherwise. Non-ASCII
        // characters become '?'.
        return Encrypt(passwordToEncrypt, Key);
    }

    /// <summary>
    /// A method that will encrypt a given string using the RijndaelManaged algorithm
    /// </summary>
    /// <param name="passwordToEncrypt">The value to encrypt</param>
    /// <param name="Key">A 32 byte key that used as the basis for the encryption</param>
    /// <returns>An encrypted string</returns>
    public static string Encrypt(string passwordToEncrypt, byte[] Key)
    {
        // Create an RijndaelManaged object 
        RijndaelManaged RMCrypto = new RijndaelManaged()
            {
                Padding = PaddingMode.PKCS7,
                KeySize = 256,
                BlockSize = 128,
                Mode = CipherMode.CBC
            };

        // Start a new stream for writing encrypted data to memory
        MemoryStream msEncrypt = new MemoryStream();

        // Create an initialization vector, just for convention we make this all zeros
        byte[] IV = new byte[RMCrypto.BlockSize / 8];

        // Create a CryptoStream using the memory stream and the encryptor created above
        CryptoStream csEncrypt = new CryptoStream(msEncrypt, RMCrypto.CreateEncryptor(Key, IV), CryptoStreamMode.Write);

        // Create a StreamWriter to write the stream to memory
        StreamWriter plainTextStreamWriter = new StreamWriter(csEncrypt);

        // Write all data to the stream.
        plainTextStreamWriter.Write(passwordToEncrypt);
        // The writer buffers its text, so it must be flushed into the crypto stream before
        // FlushFinalBlock. Otherwise the buffered text is never encrypted and the output is cut
        // short.
        plainTextStreamWriter.Flush();

        // close the Crypto stream
        csEncrypt.FlushFinalBlock();

        //in the output put this to recognize the parameter is encrypted
        return "*" + Convert.ToBase64String(msEncrypt.ToArray());
    }

    /// <summary>
    /// A method that will decrypt a given string using the RijndaelManaged algorithm
    /// </summary>
    /// <param name="encryptedPassword">The encrypted value that is being decrypted</param>
    /// <param name="asciikey">A 32 character key that is used as the basis for the decryption</param>
    /// <returns>A decrypted string</returns>
    public static string Decrypt(string encryptedPassword, string asciikey)
    {
        //convert the ascii key to byte array 
        var Key = Encoding.ASCII.GetBytes(asciikey);
        // Must be given the same key as Encrypt. A wrong key usually fails with a
        // CryptographicException on the padding check rather than returning garbage.
        return Decrypt(encryptedPassword, Key);
    }

    /// <summary>
    /// A method that will decrypt a given string using the RijndaelManaged algorithm
    /// </summary>
    /// <param name="encryptedPassword">The encrypted value that is being decrypted</param>
    /// <param name="Key">A 32 byte key that used as the basis for the decryption</param>
    /// <returns>A decrypted string</returns>
    public static string Decrypt(string encryptedPassword, byte[] Key)
    {
        //verify if a parameter is encrypted or not
        if (!encryptedPassword.StartsWith("*"))
        {
            // Values without the '*' marker are treated as plain text and returned unchanged.
            // Configuration can therefore hold either form, and a null input throws here.
            return encryptedPassword;
        }

        // Create an RijndaelManaged object 
        RijndaelManaged RMCrypto = new RijndaelManaged()
            {
                Padding = PaddingMode.PKCS7,
                KeySize = 256,
                BlockSize = 128,
                Mode = CipherMode.CBC
            };

        // Start a new stream for reading encrypted data from memory
        //removed '*' character at the head of the decrypted value
        MemoryStream msDecrypt = new MemoryStream(Convert.FromBase64String(encryptedPassword.Substring(1)));

        // Create an initialization vector, just for convention we make this all zeros
        byte[] IV = new byte[RMCrypto.BlockSize / 8];

        // Create a CryptoStream using the memory stream and the decryptor created above
        CryptoStream csDecrypt = new CryptoStream(msDecrypt, RMCrypto.CreateDecryptor(Key, IV), CryptoStreamMode.Read);

        // Read the decrypted data from the stream
        string res = new StreamReader(csDecrypt).ReadToEnd();

        //return decrypted string
        return res.ToString();
    }

    /// <summary>
    /// Return the sha256 hash of the given input string
    /// </summary>
    /// <param name="input">An input string.</param>
    /// <returns>The sha256 hash of the input string.</returns>
    public static string GetSHA256Hash(string input)
    {
        // Input text is hashed as UTF-8. The 32-byte digest comes back as Base64, which is always
        // 44 characters ending in '='.
        using (var hash = new SHA256CryptoServiceProvider())
        {
            byte[] inputToCompute = System.Text.Encoding.UTF8.GetBytes(input);
            var hashed = hash.ComputeHash(inputToCompute);
            return System.Convert.ToBase64String(hashed);
        }
    }
    /// <summary>
    /// Return whether the mac string provided is valid or not
    /// </summary>
    /// <param name="mac"></param>
    /// <returns></returns>
    public static bool IsMacStringValid(string mac)
    {
        return IsHubMacStringValid(mac) || IsRestartStringValid(mac);
    }

    /// <summary>
    /// Return whether the mac string provided from the hub is valid or not
    /// </summary>
    /// <param name="mac"></param>
    /// <returns></returns>
    public static bool IsHubMacStringValid(string mac)
    {
        // Accepts exactly six two-digit lower-case hex groups separated by '-', for example
        // "0a-1b-2c-3d-4e-5f". Upper case or ':' separators are rejected.
        return Regex.IsMatch(mac, @"^[0-9a-f]{2}-[0-9a-f]{2}-[0-9a-f]{2}-[0-9a-f]{2}-[0-9a-f]{2}-[0-9a-f]{2}$");
    }

    /// <summary>
    /// Return whether the mac string provided from the restart obj is valid
    /// </summary>
    /// <param name="mac"></param>
    /// <returns></returns>
    public static bool IsRestartStringValid(string mac)
    {
        // Same format as the hub MAC, but with twelve groups instead of six.
        return Regex.IsMatch(mac, @"^[0-9a-f]{2}-[0-9a-f]{2}-[0-9a-f]{2}-[0-9a-f]{2}-[0-9a-f]{2}-[0-9a-f]{2}-[0-9a-f]{2}-[0-9a-f]{2}-[0-9a-f]{2}-[0-9a-f]{2}-[0-9a-f]{2}-[0-9a-f]{2}$");
    }

    /// <summary>
    /// Uses the same twelve-group rule as restart strings.
    /// </summary>
    public static bool IsThermoICEStringValid(string mac)
    {
        return IsRestartStringValid(mac);
    }

    public static string GetHubIdentifier(string mac)
    {
        // SHA-1 of the ASCII MAC plus "_GWHUB", cut to the first 5 bytes, so the same MAC always
        // maps to the same identifier. Letter case in the MAC changes the result.
        return Base32.Encode(System.Security.Cryptography.SHA1.Create().ComputeHash(Encoding.ASCII.GetBytes(mac + "_GWHUB")).Take(5).ToArray());
    }

    #endregion
}
