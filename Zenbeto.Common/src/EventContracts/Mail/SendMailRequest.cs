/*
 * Immutable mail message of recipients, body text and subject; record equality compares the
 * recipient array by reference.
 */
namespace Zenbeto.Common.EventContracts.Mail
{
    public record SendMailRequest
    (string[] Recipients, string Text, string Subject);
}
