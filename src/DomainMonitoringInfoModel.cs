/*
 * JSON payload telling whether a domain is monitored and whether its subdomains are included. A
 * new instance reads as not monitored, with an empty domain and no subdomains.
 */
using System.Text.Json.Serialization;
namespace CTMon.Shared.Models
{
    public class DomainMonitoringInfoModel
    {
        [JsonPropertyName("IsMonitored")]
        public bool IsMonitored { get; set; }

        [JsonPropertyName("Domain")]
        public string Domain { get; set; } = string.Empty;

        [JsonPropertyName("MonitorSubDomains")]
        public bool MonitorSubDomains { get; set; }

        public DomainMonitoringInfoModel()
        {
        }
    }
}
