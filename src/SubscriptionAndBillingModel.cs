/*
 * Pairs billing details with a subscription in one JSON object. Both start non-null, and the new
 * SubscriptionModel receives a fresh GUID identifier.
 */
using System.Text.Json.Serialization;
using SSHManWeb.Shared.Models;

namespace CTMon.Shared.Models
{
    public class SubscriptionAndBillingModel
    {
        [JsonPropertyName("BillingInfo")]
        public StripeBillingRequest BillingInfo { get; set; } = new StripeBillingRequest();

        [JsonPropertyName("SubInfo")]
        public SubscriptionModel SubInfo { get; set; } = new SubscriptionModel();

        public SubscriptionAndBillingModel() { }
    }
}
