/*
 * JSON request body that pairs a domain with an email address, both defaulting to empty strings.
 */
using System.Text.Json.Serialization;

namespace CTMon.Shared.Models
{
    public class CAARequestModel
    {
        [JsonPropertyName("Domain")]
        public string Domain { get; set; } = string.Empty;

        [JsonPropertyName("Email")]
        public string Email { get; set; } = string.Empty;
    }
}
