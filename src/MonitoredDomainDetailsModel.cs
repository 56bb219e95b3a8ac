/*
 * Detail view of one monitored domain together with its findings. The constructor copies the
 * domain record's ID into MonitoringID along with its domain, subdomain flag and owners. Owners
 * and Vulnerabilities end up as the same list objects as the inputs, not copies.
 */
using SSHManWeb.Shared.Models;
using System.Text.Json.Serialization;

namespace CTMon.Shared.Models
{
    public class MonitoredDomainDetailsModel
    {
        [JsonPropertyName("MonitoringID")]
        public string MonitoringID { get; set; } = string.Empty;

        [JsonPropertyName("Domain")]
        public string Domain { get; set; } = string.Empty;

        [JsonPropertyName("MonitorSubDomains")]
        public bool MonitorSubDomains { get; set; }

        [JsonPropertyName("Owners")]
        public List<AADObjectModel> Owners { get; set; } = new List<AADObjectModel>();

        [JsonPropertyName("Vulnerabilities")]
        public List<DBVulnerabilityModel> Vulnerabilities { get; set; } = new List<DBVulnerabilityModel>();

        public MonitoredDomainDetailsModel()
        {
        }

        public MonitoredDomainDetailsModel(DBMonitoredDomainModel domain, List<DBVulnerabilityModel> dBVulnerabilities)
        {
            MonitoringID = domain.ID;
            Domain = domain.Domain;
            MonitorSubDomains = domain.MonitorSubDomains;
            Owners = domain.Owners;
            Vulnerabilities = dBVulnerabilities;
        }
    }
}
