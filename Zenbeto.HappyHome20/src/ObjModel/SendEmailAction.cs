/*
 * Action carrying email recipients, a subject and body text.
 */
namespace Zenbeto.HappyHome20.ObjModel
{
    using System;

    public class SendEmailAction : Action
    {
        public string[] Recipients { get; set; }
        public string Text { get; set; }
        public string Subject { get; set; }
    }
}
