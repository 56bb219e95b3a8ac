/*
 * Request payload naming a subscription and its domains. The parameterless constructor creates an
 * empty Domains list but leaves SubscriptionID null. The two-argument constructor keeps the
 * caller's list object as given, including null.
 */
using CTMon.Shared.Models;
using System.Text.Json.Serialization;

namespace CTMon.Shared.Models
{
    public class InternalDomainsReqModel
    {
        public InternalDomainsReqModel()
        {
            Domains = new List<string>();
        }

        public InternalDomainsReqModel(string subscriptionId, List<string> domains)
        {
            SubscriptionID = subscriptionId;
            Domains = domains;
        }

        [JsonPropertyName("SubscriptionID")]
        public string SubscriptionID { get; set; }
        [JsonPropertyName("Domains")]
        public List<string> Domains { get; set; }
    }
}
