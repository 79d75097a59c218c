using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using Utils.Properties;

namespace Utils
{
    /// <summary>
    /// The e-mail side of the startup login: a confirmation code mailed before new credentials are
    /// stored, and the stored credentials mailed when the password is forgotten. Both requests are
    /// limited in number, across every instance.
    /// </summary>
    public class CredentialsService
    {
        private const int MAX_REQUESTS = 3;
        private static readonly TimeSpan ConfirmationCodeWindow = TimeSpan.FromMinutes(30);
        private static readonly TimeSpan RecoveryWindow = TimeSpan.FromMinutes(5);
        private static readonly Queue<DateTime> ConfirmationCodeRequests = new Queue<DateTime>();
        private static readonly Queue<DateTime> RecoveryRequests = new Queue<DateTime>();

        /// <summary>Starts with the credentials stored for the startup login, if any.</summary>
        public CredentialsService()
        {
            if (WindowsRegistryWrapper.TryGetLoginCredentials(out var address, out var password))
            {
                Address = address;
                Password = password;
            }
        }

        public string Address { get; set; }

        public string Password { get; set; }

        /// <summary>The code last mailed; null when none is pending.</summary>
        public string ConfirimationCode { get; private set; }

        public bool HasBeenConfirmationCodeValidated { get; set; }

        /// <summary>Drops the pending code, so only a newly mailed one is accepted.</summary>
        public void NotifyExpired()
        {
            ConfirimationCode = null;
            HasBeenConfirmationCodeValidated = false;
        }

        /// <summary>Mails a new six-digit code to the address; it becomes ConfirimationCode.</summary>
        public bool SendConfirmationCodeRequest(string address, string password, string subject, out string error)
        {
            if (!TryTakeSlot(ConfirmationCodeRequests, ConfirmationCodeWindow))
            {
                error = Resources.ToManyConfirmationCodeRequest;
                return false;
            }

            var code = NewCode();
            error = new Postman(address, subject, code).Post();
            if (error != null)
                return false;

            ConfirimationCode = code;
            HasBeenConfirmationCodeValidated = false;
            return true;
        }

        /// <summary>
        /// Mails the stored address and password to the address: the full access notice when asked
        /// from the startup login, the short one otherwise.
        /// </summary>
        public bool SendRecoveryPasswordRequest(string address, bool isLogin, out string error)
        {
            if (!WindowsRegistryWrapper.TryGetLoginCredentials(out var storedAddress, out var storedPassword)
                || string.IsNullOrEmpty(storedAddress))
            {
                error = "No credentials are stored for the startup login.";
                return false;
            }
            if (!TryTakeSlot(RecoveryRequests, RecoveryWindow))
            {
                error = Resources.ToManyRecoveryPasswordRequest;
                return false;
            }

            var template = isLogin ? Resources.email_template : Resources.credentials_mail_template;
            error = new Postman(address, Resources.RecoveryCredentialsSubject, string.Format(template, storedAddress, storedPassword)).Post();
            return error == null;
        }

        private static bool TryTakeSlot(Queue<DateTime> requests, TimeSpan window)
        {
            lock (requests)
            {
                var now = DateTime.UtcNow;
                while (requests.Count > 0 && now - requests.Peek() >= window)
                    requests.Dequeue();
                if (requests.Count >= MAX_REQUESTS)
                    return false;
                requests.Enqueue(now);
                return true;
            }
        }

        private static string NewCode()
        {
            var bytes = new byte[4];
            using (var rng = RandomNumberGenerator.Create())
                rng.GetBytes(bytes);
            return (BitConverter.ToUInt32(bytes, 0) % 1000000).ToString("D6");
        }
    }
}
