/*
 * Decides whether a string is an acceptable email address, answering false rather than throwing
 * for any bad input. ValidateEmail trims the text, unwraps a "Name <address>" form and splits at
 * the first '@'. It rejects spaces and control characters in either half, then passes the local
 * part to LocalPartOk. The domain goes to DomainAsciiOk once IdnMapping has made it lowercase
 * ASCII.
 */
using System;
using System.Globalization;

namespace Utils
{
    public static class EmailValidator
    {
        public static bool ValidateEmail(string input)
        {
            if (string.IsNullOrWhiteSpace(input)) return false;

            // Extract only email address
            string email = input.Trim();

            int lt = email.IndexOf('<');
            int gt = email.IndexOf('>');

            if (lt >= 0 && gt > lt + 1)
                email = email.Substring(lt + 1, gt - lt - 1).Trim();

            int at = email.IndexOf('@');
            // at <= 0 catches a missing '@' or an empty local part, and the second test catches an
            // empty domain; any later '@' stays in the domain and fails there.
            if (at <= 0 || at == email.Length - 1) return false;

            string local = email.Substring(0, at);
            string domainRaw = email.Substring(at + 1);

            // Reject control chars and space in either half.
            if (HasSpaceOrCtl(local) || HasSpaceOrCtl(domainRaw)) return false;

            // RFC 5321 local-part length cap is 64 octets.
            if (local.Length > 64) return false;
            if (domainRaw.Length > 255) return false;

            if (!LocalPartOk(local)) return false;

            string domain;
            try
            {
                // GetAscii turns Unicode labels into their xn-- form, e.g. "bücher.de" to
                // "xn--bcher-kva.de". Lowercasing lets the TLD check accept only 'a' to 'z'.
                domain = new System.Globalization.IdnMapping().GetAscii(domainRaw).ToLowerInvariant();
            }
            catch
            {
                // Bad/unpaired surrogates, invalid Unicode etc.
                return false;
            }

            if (!DomainAsciiOk(domain)) return false;

            return true;
        }
        static bool HasSpaceOrCtl(string s)
        {
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (char.IsControl(c) || c == ' ') return true;
            }
            return false;
        }
        static bool LocalPartOk(string local)
        {
            if (local.Length == 0) return false;
            if (local.StartsWith(".") || local.EndsWith(".")) return false;

            // dotOnce is true only right after a dot, so "a.b" passes and "a..b" fails; the start
            // and end tests above keep a dot off either edge.
            bool dotOnce = false;
            for (int i = 0; i < local.Length; i++)
            {
                char c = local[i];
                bool ok =
                    (c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || (c >= '0' && c <= '9') ||
                    "!#$%&'*+-/=?^_`{|}~.".IndexOf(c) >= 0;

                if (!ok) return false;

                if (c == '.')
                {
                    if (dotOnce) return false;
                    dotOnce = true;
                }
                else dotOnce = false;
            }
            return true;
        }

        /// <summary>
        /// Needs a dot that is neither first nor last and labels of 1 to 63 letters, digits or '-',
        /// none starting with '-'. The TLD must be two or more letters or an xn-- label; "a.b.c"
        /// fails on its one-letter TLD.
        /// </summary>
        static bool DomainAsciiOk(string d)
        {
            int lastDot = d.LastIndexOf('.');
            if (lastDot <= 0 || lastDot == d.Length - 1) return false;

            // labels
            int labelLen = 0;
            bool atStart = true;

            for (int i = 0; i < d.Length; i++)
            {
                char c = d[i];

                if (c == '.')
                {
                    // Each dot closes a label, so "a..com" fails here on the empty label.
                    if (labelLen == 0 || labelLen > 63) return false;
                    labelLen = 0;
                    atStart = true;
                    continue;
                }

                bool ok =
                    (c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') ||
                    (c >= '0' && c <= '9') ||
                    (c == '-');

                if (!ok) return false;
                if (atStart && c == '-') return false;

                atStart = false;
                labelLen++;
            }

            // The last label has no dot after it, so it is measured here.
            if (labelLen == 0 || labelLen > 63) return false;

            // TLD (ASCII): letters only OR xn--...
            string tld = d.Substring(lastDot + 1);

            bool tldLetters = true;
            for (int i = 0; i < tld.Length; i++)
            {
                char c = tld[i];
                if (!(c >= 'a' && c <= 'z')) { tldLetters = false; break; }
            }

            if (tldLetters) return tld.Length >= 2;

            // punycode TLD
            return tld.StartsWith("xn--") && tld.Length > 4 && tld.Length <= 63;
        }
    }
}
