/*
 * Builds random passwords and checks a user's cloud password against strength and uniqueness
 * rules. AutoGenerate fills a fixed pattern of lowercase, uppercase and digit positions, drawing
 * each character through NextInt from a cryptographic generator. IsSafePassword checks length,
 * mixed case, digits and reuse by other users, and gathers a message line for every rule that
 * fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace commComponents
{
    internal static class PasswordManager
    {
        #region Constants

        const int _defaultLength = 8;
        const int _lesserNumber = 48;
        const int _highestNumber = 57;
        const int _lesserUpperChar = 65;
        const int _highestUpperChar = 90;
        const int _lesserLowerChar = 97;
        const int _highestLowerChar = 122;

        #endregion

        #region Static Methods

        internal static string AutoGenerate()
        {
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
            {
                string result = string.Empty;

                // Only indices 0 to 7 have explicit cases; if _defaultLength grows, the extra
                // positions fall to the default branch and become digits.
                for (int i = 0; i < _defaultLength; ++i)
                {
                    switch (i)
                    {
                        case 0:
                        case 3:
                        case 6:

                            result += (char)NextInt(random, _lesserLowerChar, _highestLowerChar);

                            break;
                        case 1:
                        case 4:
                        case 7:

                            result += (char)NextInt(random, _lesserUpperChar, _highestUpperChar);

                            break;

                        default:

                            result += (char)NextInt(random, _lesserNumber, _highestNumber);

                            break;
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Returns a value from minValue up to but not including maxValue.
        /// </summary>
        private static int NextInt(RandomNumberGenerator random, int minValue, int maxValue)
        {
            uint range = (uint)(maxValue - minValue);
            // A zero range would make the modulo below divide by zero.
            if (range == 0)
            {
                return minValue;
            }

            byte[] buffer = new byte[4];
            // Limit is the largest multiple of range that fits in uint, and values at or above it
            // are drawn again so each remainder is equally likely. With range 25, limit is
            // 4294967275, so the top 21 values are redrawn.
            uint limit = uint.MaxValue - (uint.MaxValue % range);
            uint value;
            do
            {
                random.GetBytes(buffer);
                value = BitConverter.ToUInt32(buffer, 0);
            } while (value >= limit);

            return (int)(minValue + value % range);
        }

        internal static bool IsSafePassword(UserObj currentUser, IEnumerable<UserObj> users, out string errorMessage)
        {
            bool result = true;
            string cloudPassword = currentUser.cloud_password;

            var sb = new StringBuilder();
            // The header line is always written, so errorMessage is not empty even when the
            // password passes.
            sb.AppendLine(string.Format(Resources.strings.PasswordManagerGenericMessage, cloudPassword, currentUser.name));

            // An empty or whitespace password returns at once with every rule message, without the
            // reuse check.
            if (string.IsNullOrWhiteSpace(cloudPassword))
            {
                sb.AppendLine(Resources.strings.PasswordManagerEmpty);
                sb.AppendLine(Resources.strings.PasswordManagerLenght);
                sb.AppendLine(Resources.strings.PasswordManagerChars);
                sb.AppendLine(Resources.strings.PasswordManagerNumbers);

                errorMessage = sb.ToString();

                result = false;
                return result;
            }

            // Later checks still run after a failure, so the message lists every broken rule.
            if (cloudPassword.Length < _defaultLength)
            {
                sb.AppendLine(Resources.strings.PasswordManagerLenght);

                result = false;
            }

            if (!cloudPassword.Any(char.IsLower)
                || !cloudPassword.Any(char.IsUpper))
            {
                sb.AppendLine(Resources.strings.PasswordManagerChars);
                result = false;
            }

            if (!cloudPassword.Any(char.IsDigit))
            {
                sb.AppendLine(Resources.strings.PasswordManagerNumbers);
                result = false;
            }

            // Every other user with the same password adds its own line naming that user.
            foreach (UserObj user in users)
            {
                if ((user != currentUser) && (cloudPassword == user.cloud_password))
                {
                    sb.AppendLine(string.Format(Resources.strings.PasswordManagerAlreadyUsePassword, user.name));
                    result = false;
                }
            }

            errorMessage = sb.ToString();

            return result;
        }
        #endregion
    }
}
