/*
 * Bundles the result of a certificate query for JSON: the certificate chains, the domain results,
 * the CAA issues, two flags, an index and a NextCerts string.
 */
using SSHManWeb.Shared.Models;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace CTMon.Shared.Models
{
    public class CertsResponseModel
    {
        public CertsResponseModel() { }
        /// <summary>
        /// Appends the one domain to the default empty Domains list, so Domains holds exactly one
        /// entry afterwards. CertsIndex and SubDomainsMonitored keep their defaults.
        /// </summary>
        public CertsResponseModel(APIResultModel domain, List<DBDomainChainModel> certs, bool vulnerable,List<DBVulnerabilityModel> caaIssues, string nextCerts = "")
        {
            Domains.Add(domain);
            Certificates = certs;
            Vulnerable = vulnerable;
            NextCerts = nextCerts;
            CAAIssues = caaIssues;
        }

        [JsonPropertyName("Certificates")]
        public List<DBDomainChainModel> Certificates { get; set; } = new List<DBDomainChainModel>();

        [JsonPropertyName("Domains")]
        public List<APIResultModel> Domains { get; set; } = new List<APIResultModel>();

        [JsonPropertyName("CAAIssues")]
        public List<DBVulnerabilityModel> CAAIssues { get; set; } = new List<DBVulnerabilityModel>();

        [JsonPropertyName("SubDomainsMonitored")]
        public bool SubDomainsMonitored { get; set; } = false;

        [JsonPropertyName("Vulnerable")]
        public bool Vulnerable { get; set; }

        [JsonPropertyName("CertsIndex")]
        public int CertsIndex { get; set; }

        /// <summary>
        /// Empty by default, and also when the constructor's optional argument is left out.
        /// </summary>
        [JsonPropertyName("NextCerts")]
        public string NextCerts { get; set; } = string.Empty;


    }
}
