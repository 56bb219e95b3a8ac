/*
 * Maps the purchaser object of a marketplace subscription payload by its lowercase JSON keys. Keys
 * with no matching property are skipped when it is read.
 */
using System.Text.Json.Serialization;

namespace SSHManWeb.Shared.Models
{
    public class SaaSSubPurchaser
    {
        [JsonPropertyName("tenantId")]
        public string tenantId { get; set; } = string.Empty;

        [JsonPropertyName("objectId")]
        public string objectId { get; set; } = string.Empty;

        [JsonPropertyName("emailId")]
        public string emailId { get; set; } = string.Empty;

        public SaaSSubPurchaser()
        {
        }
    }
}
