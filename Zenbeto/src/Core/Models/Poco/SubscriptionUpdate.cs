/*
 * Carries a platform code, push channel and tags for one subscription.
 */
using System.Collections.Generic;

namespace Zenbeto.Core.Models.Poco
{
    public class SubscriptionUpdate
    {
        public string Platform { get; set; }
        public string PushChannel { get; set; }
        public IEnumerable<string> Tags { get; set; }
    }
}
