/*
 * Maps a marketplace subscription payload by its lowercase keys, and purchaser starts as an empty
 * object. The tests expect a SubscriptionModel built from it to be active for Subscribed and not
 * for Suspended.
 */
using System.Text.Json.Serialization;

namespace SSHManWeb.Shared.Models
{
    public class SaaSSubSubscription
    {
        [JsonPropertyName("id")]
        public string id { get; set; } = string.Empty;

        [JsonPropertyName("name")]
        public string name { get; set; } = string.Empty;

        [JsonPropertyName("planId")]
        public string planId { get; set; } = string.Empty;

        [JsonPropertyName("saasSubscriptionStatus")]
        public string saasSubscriptionStatus { get; set; } = string.Empty;

        [JsonPropertyName("purchaser")]
        public SaaSSubPurchaser purchaser { get; set; } = new SaaSSubPurchaser();

        public SaaSSubSubscription()
        {
        }
    }
}
