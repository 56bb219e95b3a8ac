/*
 * Request payloads for starting monitoring, either for one domain or for a list of domains that
 * share one subdomain setting and one owner list. The single-domain form defaults
 * MonitorSubDomains to false while the bulk form defaults it to true. A bulk request whose JSON
 * omits the field therefore monitors subdomains.
 */
using SSHManWeb.Shared.Models;
using System.Text.Json.Serialization;

namespace CTMon.Shared.Models
{
    public class DomainMonitoringRequestModel
    {
        [JsonPropertyName("Domain")]
        public string Domain { get; set; } = string.Empty;

        [JsonPropertyName("MonitorSubDomains")]
        public bool MonitorSubDomains { get; set; }

        [JsonPropertyName("Owners")]
        public List<AADObjectModel> Owners { get; set; } = new List<AADObjectModel>();

        public DomainMonitoringRequestModel()
        {
        }

        public DomainMonitoringRequestModel(string domain)
        {
            Domain = domain;
        }

        public DomainMonitoringRequestModel(string domain, bool subdomains)
        {
            Domain = domain;
            MonitorSubDomains = subdomains;
        }

        /// <summary>
        /// Owners is assigned by reference, so later changes to the caller's list show up here. A
        /// null argument replaces the empty-list default with null.
        /// </summary>
        public DomainMonitoringRequestModel(string domain, bool subdomains, List<AADObjectModel> owners)
        {
            Domain = domain;
            MonitorSubDomains = subdomains;
            Owners = owners;
        }
    }

    public class BulkDomainMonitoringRequestModel
    {
        [JsonPropertyName("Domains")]
        public List<string> Domains { get; set; } = new List<string>();

        /// <summary>
        /// Defaults to true, unlike the single-domain request.
        /// </summary>
        [JsonPropertyName("MonitorSubDomains")]
        public bool MonitorSubDomains { get; set; } = true;   
        
        [JsonPropertyName("Owners")]
        public List<AADObjectModel> Owners { get; set; } = new List<AADObjectModel>();   

        public BulkDomainMonitoringRequestModel()
        {
        }
    }
}
