/*
 * Holds a domain name and a subdomain flag, serialized to JSON under fixed property names.
 */
using System.Text.Json.Serialization;

namespace CTMon.Shared.Models
{
    public class DomainRequestModel
    {
        [JsonPropertyName("IncludeSubdomains")]
        public bool IncludeSubdomains { get; set; }

        [JsonPropertyName("Domain")]
        public string Domain { get; set; } = string.Empty;

        public DomainRequestModel()
        {
        }
    }
}
