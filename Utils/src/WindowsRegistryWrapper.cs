/*
 * Keeps the configurator's login settings as values under one current-user registry key: a
 * login-required flag, an email address and a password. Each is passed through
 * Rijndael.EncryptString with the key's GUID value before writing and through DecryptString after
 * reading. Every method that encrypts or decrypts calls TryGetCurrentUserGuid first; without a
 * GUID nothing is written and reads report false. Most failures, including a missing key, are
 * caught and become false or a silent return. TryGetLoginCredentials is the reader that the
 * password, address, check and recovery methods build on.
 */
using Microsoft.Win32;
using System;

namespace Utils
{
    public static class WindowsRegistryWrapper
    {
        #region REGISTRY KEYS

        /// <summary>
        /// The three value names below are written as REG_SZ strings holding EncryptString output.
        /// </summary>
        const string REGISTRY_PATH = @"Software\Elrivex\ConfiguratorUP";
        const string LOGIN_REQUIRED = @"kproc";
        const string ADDRESS = @"tou";
        const string PASSWORD = @"par";

        #endregion

        private static bool TryGetCurrentUserGuid(out string guid)
        {
            var result = true;
            guid = string.Empty;
            RegistryKey localKey = null;

            try
            {
                // If REGISTRY_PATH is missing, OpenSubKey returns null and the GetValue call
                // throws, which the catch reports as false. A present key without a GUID value
                // also gives false, with guid left empty.
                localKey = Registry.CurrentUser.OpenSubKey(REGISTRY_PATH);
                var value = localKey.GetValue("GUID");
                if (value == null)
                {
                    result = false;
                }
                else
                {
                    guid = value.ToString();
                    result = true;
                }
            }
            catch (Exception)
            {
                result = false;
            }
            finally
            {
                localKey?.Close();
            }

            return result;
        }
        public static bool HasStartupCredentialsSettingsSet()
        {
            var result = true;
            RegistryKey localKey = null;
            try
            {
                localKey = Registry.CurrentUser.OpenSubKey(REGISTRY_PATH);
                var addressValue = localKey.GetValue(ADDRESS);
                var passwordValue = localKey.GetValue(PASSWORD);
                // True only when both the ADDRESS and PASSWORD values exist; their contents are
                // neither decrypted nor checked, and a missing key gives false.
                result = addressValue != null && passwordValue != null;
            }
            catch (Exception)
            {
                result = false;
            }
            finally
            {
                localKey?.Close();
            }
            return result;
        }
        public static bool IsValidPassword(string text)
        {
            string targetPassword;
            var result = TryGetLoginCredentials(out var targetUsername, out targetPassword);
            // Uses ordinal, case-sensitive equality against the decrypted stored password; when
            // reading fails, the short-circuit returns false even if text equals the empty out
            // value.
            result = result && text == targetPassword;
            return result;
        }

        public static void SetLoginRequiredOnStartup(bool isRequired)
        {
            RegistryKey localKey = null;

            try
            {
                // Opened writable. The method returns void, so a missing GUID or any caught
                // failure simply leaves the stored value as it was.
                localKey = Registry.CurrentUser.OpenSubKey(REGISTRY_PATH, true);

                if (TryGetCurrentUserGuid(out var guid))
                {
                    // Stores "1" or "0" encrypted with the GUID; GetLoginRequiredOnStartup
                    // decrypts the value and compares it with "1".
                    var valueToRegister = Rijndael.EncryptString(isRequired ? "1" : "0", guid);
                    localKey.SetValue(LOGIN_REQUIRED, valueToRegister, RegistryValueKind.String);
                }

                return;
            }
            catch (Exception)
            {
            }
            finally
            {
                localKey?.Close();
            }

            return;
        }

        public static bool GetLoginRequiredOnStartup()
        {
            var result = true;
            RegistryKey localKey = null;

            try
            {
                // A missing GUID, a missing or blank value, or a value that fails to decrypt all
                // read as false. Login counts as required only when the value decrypts to exactly
                // "1".
                if (TryGetCurrentUserGuid(out var guid))
                {
                    localKey = Registry.CurrentUser.OpenSubKey(REGISTRY_PATH);
                    var currentValue = localKey.GetValue(LOGIN_REQUIRED);

                    if (currentValue == null) return false;
                    if (string.IsNullOrWhiteSpace(currentValue.ToString())) return false;

                    result = Rijndael.DecryptString(currentValue.ToString(), guid) == "1";
                }
                else
                {
                    result = false;
                }
            }
            catch (Exception)
            {
                result = false;
            }
            finally
            {
                localKey?.Close();
            }

            return result;
        }

        public static void SetTemporanyPassword(string password)
        {
            // Replaces only the PASSWORD value, leaving ADDRESS as it is; with no GUID, nothing is
            // written.
            if (TryGetCurrentUserGuid(out var guid))
            {
                RegistryKey localKey = null;

                try
                {
                    localKey = Registry.CurrentUser.OpenSubKey(REGISTRY_PATH, true);

                    var valueToRegister = Rijndael.EncryptString(password, guid);
                    localKey.SetValue(PASSWORD, valueToRegister, RegistryValueKind.String);

                    return;
                }
                catch (Exception)
                {
                }
                finally
                {
                    localKey?.Close();
                }
            }

            return;
        }

        public static bool SetLoginCredentials(string emailAddress, string password)
        {
            if (TryGetCurrentUserGuid(out var guid))
            {
                var result = true;
                RegistryKey localKey = null;

                try
                {
                    localKey = Registry.CurrentUser.OpenSubKey(REGISTRY_PATH, true);
                    // Both values are encrypted before either SetValue runs, so an encryption
                    // failure leaves both stored values untouched.
                    var valueEmailToRegister = Rijndael.EncryptString(emailAddress, guid);
                    var valuePasswordToRegister = Rijndael.EncryptString(password, guid);

                    localKey.SetValue(ADDRESS, valueEmailToRegister, RegistryValueKind.String);
                    localKey.SetValue(PASSWORD, valuePasswordToRegister, RegistryValueKind.String);
                }
                catch (Exception)
                {
                    result = false;
                }
                finally
                {
                    localKey?.Close();
                }

                // True only when the GUID exists and both writes complete without an exception.
                return result;
            }
            return false;
        }

        public static bool TryGetRecoveryAddress(out string emailAddress)
        {
            string password;
            // Reuses TryGetLoginCredentials and discards the password, so true can come with an
            // empty address when ADDRESS is absent.
            return TryGetLoginCredentials(out emailAddress, out password);
        }
        public static bool TryGetLoginCredentials(out string emailAddress, out string password)
        {
            var result = true;

            if (TryGetCurrentUserGuid(out var guid))
            {
                RegistryKey localKey = null;

                try
                {
                    localKey = Registry.CurrentUser.OpenSubKey(REGISTRY_PATH);
                    var addressValue = localKey.GetValue(ADDRESS);
                    var passwordValue = localKey.GetValue(PASSWORD);

                    // A missing value reads as an empty string without failing. A missing key or a
                    // value that fails to decrypt sends both outs to empty and the result to
                    // false.
                    if (addressValue == null)
                    {
                        emailAddress = string.Empty;
                    }
                    else
                    {
                        emailAddress = addressValue.ToString();
                        emailAddress = Rijndael.DecryptString(emailAddress, guid);
                    }

                    if (passwordValue == null)
                    {
                        password = string.Empty;
                    }
                    else
                    {
                        password = passwordValue.ToString();
                        password = Rijndael.DecryptString(password, guid);
                    }
                }
                catch (Exception)
                {
                    result = false;

                    emailAddress = string.Empty;
                    password = string.Empty;
                }
                finally
                {
                    localKey?.Close();
                }

                return result;
            }

            // Without a GUID, both outs must still be assigned before the method returns.
            emailAddress = string.Empty;
            password = string.Empty;
            return false;
        }
        public static bool AreValidCredentials(string emailAddress, string password)
        {
            string targetEmail, targetPassword;
            var result = TryGetLoginCredentials(out targetEmail, out targetPassword);
            // All comparisons are ordinal and case-sensitive, so an address that differs only in
            // letter case does not match.
            result = result && emailAddress == targetEmail && password == targetPassword;

            return result;
        }
        public static bool RecoveryPassword(string newPassword)
        {
            string targetEmail, targetPassword;
            // Reads the stored address first, then writes it back with the new password, so both
            // values are re-encrypted with the current GUID. Nothing is written if the read fails.
            var result = TryGetLoginCredentials(out targetEmail, out targetPassword);
            
            if(result)
            {
                result = SetLoginCredentials(targetEmail, newPassword);
            }
            
            return result;
        }
        public static bool TryEraseSecurityKeys()
        {
            var result = true;
            RegistryKey localKey = null;

            try
            {
                localKey = Registry.CurrentUser.OpenSubKey(REGISTRY_PATH, true);

                // The false argument makes DeleteValue ignore values that are already absent, so
                // erasing twice still returns true, and the GUID value stays in place. A missing
                // key leaves localKey null, so this call throws and the method returns false.
                localKey.DeleteValue(ADDRESS, false);
                localKey.DeleteValue(PASSWORD, false);
                localKey.DeleteValue(LOGIN_REQUIRED, false);
            }
            catch (Exception)
            {
                result = false;
            }
            finally
            {
                localKey?.Close();
            }
            
            return result;
        }
    }
}
