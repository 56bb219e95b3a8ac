/*
 * Carries a billing request's email, name, price and payment method as JSON strings, all empty by
 * default. The tests expect the payment method to be checked only when the caller asks for it.
 */
using System.Text.Json.Serialization;

namespace SSHManWeb.Shared.Models
{
    public class StripeBillingRequest
    {
        [JsonPropertyName("BillingEmail")]
        public string BillingEmail { get; set; } = string.Empty;

        [JsonPropertyName("BillingName")]
        public string BillingName { get; set; } = string.Empty;

        [JsonPropertyName("Price")]
        public string Price { get; set; } = string.Empty;

        [JsonPropertyName("PaymentMethod")]
        public string PaymentMethod { get; set; } = string.Empty;

        public StripeBillingRequest()
        {
        }
    }
}
