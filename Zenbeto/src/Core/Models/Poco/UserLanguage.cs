/*
 * Carries one language value as a settable string.
 */
namespace Zenbeto.Core.Models.Poco
{
    public class UserLanguage
    {
        public string Language { get; set; }
    }
}
