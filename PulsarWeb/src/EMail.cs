/*
 * Sends e-mail through System.Web.Mail with a built-in throttle so that repeated alerts cannot
 * flood a mailbox. Callers fill in the recipient, sender, subject, body and attachment paths
 * through a constructor or the properties, then call send(). send() refuses to send until
 * inter_mail_min_time minutes have passed since the last successful delivery. i_send_email builds
 * the MailMessage, adds SMTP authentication fields when a user name is set, attaches files and
 * sends. It records last_sending_time only on success, and that field is the state the throttle
 * reads.
 */
using System;
using System.Web.Mail;

namespace PulsarWeb
{
    public class EMail
    {
        /// <summary>
        /// Time of the last successful send; MinValue means nothing has been sent yet, so the first
        /// send() always passes the throttle.
        /// </summary>
        private DateTime last_sending_time = DateTime.MinValue;
        private string smtp_server = "smtp.mailhost.example";
        private string userName = "support@mailhost.example";
        private string password = "<SMTP_PASSWORD>";
        private string _dest;
        private string _from;
        private string _subject;
        private string _body;
        private string[] _textArray = null;
        private int inter_mail_min_time = 30; // time in minutes to wait before sending consecutively 2 emails 
        private int inter_mail_max_time = 1; // time in days after which the system warn administrator about missing contact from a pulsar 

        /// <summary>
        /// Leaves all message fields null; set them through the properties before calling send().
        /// </summary>
        public EMail()
        {
            last_sending_time = DateTime.MinValue;
        }

        public EMail( string dest, string from, string subject, string body,
            string[] attachmentPaths)
        {
            last_sending_time = DateTime.MinValue;
            _dest = dest;
            _from = from;
            _subject = subject;
            _body = body;
            _textArray = attachmentPaths;
        }

        /// <summary>
        /// Returns false both when throttled and when sending fails. Example: after a success at
        /// 10:00, a call at 10:20 returns false without contacting the server, while one at 10:31
        /// tries again; a failed attempt leaves the timestamp unchanged, so the next call retries
        /// at once.
        /// </summary>
        public bool send()
        {
            //invio un messaggio solo ogni x minuti. in questo modo il ritardo di un pulsar non provoca tempeste di messaggi.

            if (DateTime.Now.CompareTo(last_sending_time.AddMinutes(inter_mail_min_time)) > 0)
            {
                if (i_send_email(this.destination, this.from, this.subject, this.body, this.textArray))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Sends immediately, bypassing the throttle, but still updates last_sending_time on
        /// success, so a direct call also delays the next send().
        /// </summary>
        public bool i_send_email(string dest, string from,
            string subject, string body,
            string[] attachmentPaths)
        {
            try
            {
                const int cdoBasic = 1;
                const int cdoSendUsingPort = 2;

                //create a MailMessage instance
                MailMessage objMessage = new MailMessage();
                // With a non-empty user name the configuration fields select basic-authenticated
                // sending through smtp_server on port 25; otherwise only SmtpMail.SmtpServer below
                // names the server.
                if (userName.Length >0)
                {
                    objMessage.Fields.Add("http://schemas.microsoft.com/cdo/configuration/smtpserver", smtp_server);
                    objMessage.Fields.Add("http://schemas.microsoft.com/cdo/configuration/smtpserverport", 25);
                    objMessage.Fields.Add("http://schemas.microsoft.com/cdo/configuration/sendusing", cdoSendUsingPort);
                    objMessage.Fields.Add("http://schemas.microsoft.com/cdo/configuration/smtpauthenticate", cdoBasic);
                    objMessage.Fields.Add("http://schemas.microsoft.com/cdo/configuration/sendusername", userName);
                    objMessage.Fields.Add("http://schemas.microsoft.com/cdo/configuration/sendpassword", password);
                }
                //setup the To field
                objMessage.To = dest;
                //setup the From field
                objMessage.From = from;
                //setup the Subject field
                objMessage.Subject = subject;
                //setup the Body field
                objMessage.Body = body;
                //add each given file as an attachment to the MailMessage instance
                if (attachmentPaths != null)
                {
                    // A path that cannot be attached throws, which the outer catch turns into
                    // false, so nothing is sent.
                    foreach (string path in attachmentPaths)
                    {
                        MailAttachment objAttachment = new
                        MailAttachment(path);
                        objMessage.Attachments.Add(objAttachment);
                    }
                }
                //setup the SMTP priority
                objMessage.Priority = MailPriority.High;
                //send the email. Make sure SMTP Service is started and is configured properly
                try
                {
                    // SmtpServer is a static, process-wide setting, so it is set again right
                    // before every Send.
                    SmtpMail.SmtpServer = smtp_server;
                    SmtpMail.Send(objMessage);
                }
                catch (System.Web.HttpException)
                {
                    return false; ;
                }
             }
            catch (Exception )
            {
                return false;
            }
            // Reached only after Send returned without an exception.
            last_sending_time = DateTime.Now;
            return true;
        }


        public string destination
        {
            set
            {
                this._dest = value;
            }
            get
            {
                return this._dest;
            }
        }

        public string from
        {
            set
            {
                this._from = value;
            }
            get
            {
                return this._from;
            }
        }

        public string subject
        {
            set
            {
                this._subject = value;
            }
            get
            {
                return this._subject;
            }
        }

        public string body
        {
            set
            {
                this._body = value;
            }
            get
            {
                return this._body;
            }
        }

        /// <summary>
        /// Holds attachment file paths, not text; null means no attachments.
        /// </summary>
        public string[] textArray
        {
            set
            {
                this._textArray = value;
            }
            get
            {
                return this._textArray;
            }
        }
    }
}
