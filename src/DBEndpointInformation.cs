/*
 * Holds one TLS scan result for a domain, keyed in MongoDB by a GUID string and serialized to JSON
 * with fixed property names. The two-argument constructor ties the result to a monitored domain by
 * copying that domain's tenant, and its ID into MonitorDomainID, while the scanned host name is
 * passed in separately.
 */
using MongoDB.Bson.Serialization.Attributes;
using SSHManWeb.Shared.Models;
using System.Text.Json.Serialization;

namespace CTMon.Shared.Models
{
    public class DBEndpointInformation
    {
        [BsonId]
        [JsonPropertyName("ID")]
        public string ID { get; set; } = Guid.NewGuid().ToString();

        [JsonPropertyName("TenantID")]
        public string TenantID { get; set; } = string.Empty;

        [JsonPropertyName("MonitorDomainID")]
        public string MonitorDomainID { get; set; } = string.Empty;

        [JsonPropertyName("Domain")]
        public string Domain { get; set; } = string.Empty;

        [JsonPropertyName("ScanDate")]
        public DateTime ScanDate { get; set; } = DateTime.UtcNow;

        [JsonPropertyName("CipherSuite")]
        public List<APIResultModel> CipherSuite { get; set; } = new();

        [JsonPropertyName("TLSVersion")]
        public List<APIResultModel> TLSVersion { get; set; } = new();

        public DBEndpointInformation()
        {
        }

        /// <summary>
        /// The stored Domain comes from the argument, not from domainInfo.Domain, so the two can
        /// differ.
        /// </summary>
        public DBEndpointInformation(string domain, DBMonitoredDomainModel domainInfo)
        {
            TenantID = domainInfo.TenantID;
            MonitorDomainID = domainInfo.ID;
            Domain = domain;   
        }

        [JsonPropertyName("HTTPSOnly")]
        public bool HTTPSOnly { get; set; }

        [JsonPropertyName("HTTPS")]
        public bool HTTPS { get; set; }
    }
}
