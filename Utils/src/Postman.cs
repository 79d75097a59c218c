using System;
using System.IO;
using System.Net.Http;

namespace Utils
{
    /// <summary>
    /// Sends a mail through the cloud's mail service: the service checks the plant's serial and
    /// cloud password, then mails the text or the attached report to the recipients.
    /// </summary>
    public class Postman
    {
        /// <summary>The cloud of the mail service and the server check: the setting ELRIVEX_CLOUD_URL, else the fixed host.</summary>
        public static readonly string CloudUrl = Environment.GetEnvironmentVariable("ELRIVEX_CLOUD_URL") ?? "https://data.cloud.example/cloud/";

        /// <summary>Address of the cloud mail service.</summary>
        public static string ServiceUrl = CloudUrl + "sendMail.php";

        private const string SUCCESS_REPLY = "@1@";
        private const int TIMEOUT_SECONDS = 120;

        private readonly string _userName;
        private readonly string _serverSerial;
        private readonly string _plantName;
        private readonly string _location;
        private readonly string _recipients;
        private readonly string _password;
        private readonly string _groupName;
        private readonly string _attachmentPath;
        private readonly string _subject;
        private readonly string _body;

        /// <summary>A user's report, attached as a file, for the recipients (separated by ';' or ',').</summary>
        public Postman(string userName, string serverSerial, string plantName, string location, string recipients,
            string cloudPassword, string groupName, string attachmentPath)
        {
            _userName = userName;
            _serverSerial = serverSerial;
            _plantName = plantName;
            _location = location;
            _recipients = recipients;
            _password = cloudPassword;
            _groupName = groupName;
            _attachmentPath = attachmentPath;
        }

        /// <summary>A plain text mail, e.g. a confirmation code or stored credentials.</summary>
        internal Postman(string recipients, string subject, string body)
        {
            _recipients = recipients;
            _subject = subject;
            _body = body;
        }

        /// <summary>Sends the mail. Returns null on success, else the reason it failed.</summary>
        public string Post()
        {
            try
            {
                using (var client = new HttpClient { Timeout = TimeSpan.FromSeconds(TIMEOUT_SECONDS) })
                using (var form = new MultipartFormDataContent())
                {
                    AddField(form, "recipients", _recipients);
                    AddField(form, "subject", _subject);
                    AddField(form, "body", _body);
                    AddField(form, "user_name", _userName);
                    AddField(form, "server_serial", _serverSerial);
                    AddField(form, "plant_name", _plantName);
                    AddField(form, "location", _location);
                    AddField(form, "group_name", _groupName);
                    if (_password != null)
                        AddField(form, "password", Utilities.MD5c(_password));
                    if (_attachmentPath != null)
                        form.Add(new ByteArrayContent(File.ReadAllBytes(_attachmentPath)), "attachment", Path.GetFileName(_attachmentPath));

                    using (var response = client.PostAsync(ServiceUrl, form).GetAwaiter().GetResult())
                    {
                        var reply = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                        if (response.IsSuccessStatusCode && reply.StartsWith(SUCCESS_REPLY))
                            return null;
                        return string.IsNullOrWhiteSpace(reply) ? response.ReasonPhrase : reply;
                    }
                }
            }
            catch (Exception ex)
            {
                return ex.GetBaseException().Message;
            }
        }

        private static void AddField(MultipartFormDataContent form, string name, string value)
        {
            if (value != null)
                form.Add(new StringContent(value), name);
        }
    }
}
