/*
 * Repeats the SIEMVulnModel fields and adds a SharedKey, giving one JSON object that holds both
 * the event and a key.
 */
using System;
using System.Text.Json.Serialization;

namespace CTMon.Shared.Models
{
    public class SIEMVulnWithKeyModel
    {
        public SIEMVulnWithKeyModel()
        {
        }

        /// <summary>
        /// Copies all eight fields of the event, including the ID and the InternalDomain flag, then
        /// stores the given key. A field added to SIEMVulnModel must also be added here and below
        /// by hand, or it will not carry through.
        /// </summary>
        public SIEMVulnWithKeyModel(SIEMVulnModel vuln, string key)
        {
            VulnerabilityID = vuln.VulnerabilityID;
            Domain = vuln.Domain;
            VulnerabilityFound = vuln.VulnerabilityFound;
            CertThumbprint = vuln.CertThumbprint;
            Details = vuln.Details;
            ExtraDomain = vuln.ExtraDomain;
            InternalDomain = vuln.InternalDomain;
            DateFound = vuln.DateFound;
            SharedKey = key;
        }

        [JsonPropertyName("VulnerabilityID")]
        public int VulnerabilityID { get; set; }

        [JsonPropertyName("Domain")]
        public string Domain { get; set; } = string.Empty;

        [JsonPropertyName("VulnerabilityFound")]
        public string VulnerabilityFound { get; set; } = string.Empty;

        [JsonPropertyName("CertThumbprint")]
        public string CertThumbprint { get; set; } = string.Empty;

        [JsonPropertyName("Details")]
        public string Details { get; set; } = string.Empty;

        [JsonPropertyName("ExtraDomain")]
        public string ExtraDomain { get; set; } = string.Empty;

        [JsonPropertyName("InternalDomain")]
        public bool InternalDomain { get; set; }

        [JsonPropertyName("SharedKey")]
        public string SharedKey { get; set; } = string.Empty;

        /// <summary>
        /// Defaults to construction time in UTC and is replaced by the event's date in the copying
        /// constructor.
        /// </summary>
        [JsonPropertyName("DateFound")]
        public DateTime DateFound { get; set; } = DateTime.UtcNow;
    }
}
