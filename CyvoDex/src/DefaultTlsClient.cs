/*
 * Subclasses the BouncyCastle DefaultTlsClient so that a TLS handshake uses
 * CustomTlsAuthentication for authentication and echoes each raised alert to the console.
 */
using System;
using Org.BouncyCastle.Crypto.Tls;

namespace CyvoDex
{
    public class CustomTlsClient : DefaultTlsClient
    {
        public override TlsAuthentication GetAuthentication()
        {
            return new CustomTlsAuthentication();
        }

        /// <summary>
        /// Base handling runs first, then four console lines report the level, description, message
        /// and exception text, which prints empty when cause is null.
        /// </summary>
        public override void NotifyAlertRaised(byte alertLevel, byte alertDescription, string message, Exception cause)
        {
            base.NotifyAlertRaised(alertLevel, alertDescription, message, cause);
            Console.WriteLine("AlertLevel: " + alertLevel.ToString());
            Console.WriteLine("AlertDescription: " + alertDescription.ToString());
            Console.WriteLine("Message: " + message);
            Console.WriteLine("Exception: " + cause?.ToString());
        }
    }

    public class CustomTlsAuthentication : TlsAuthentication
    {
        /// <summary>
        /// Returning null offers no client credentials when the server asks for a certificate.
        /// </summary>
        public TlsCredentials GetClientCredentials(CertificateRequest certificateRequest)
        {
            return null;
        }

        public void NotifyServerCertificate(Certificate serverCertificate)
        {
        }
    }
}
