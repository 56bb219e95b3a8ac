/*
 * Two scan result shapes. EndpointScanResultModel gathers everything for one endpoint report:
 * endpoint details, certificates, main certificate details, findings, related and lookalike
 * domains, per-domain rows, a set of check flags, a grade and comments. ScanResultsModel is the
 * result of scanning one internal endpoint and is seeded from the endpoint-to-scan record, so its
 * ID and port list match that record. Every list and nested object starts non-null, so callers can
 * add to them without null checks.
 */
using System.Text.Json.Serialization;

namespace CTMon.Shared.Models
{
    public class EndpointScanResultModel
    {
        [JsonPropertyName("Endpoint")]
        public DBEndpointInformation Endpoint { get; set; } = new DBEndpointInformation();
        [JsonPropertyName("Certs")]
        public List<ADCSCertModel> Certs { get; set; } = new List<ADCSCertModel>();
        [JsonPropertyName("MainCertDetails")]
        public CertificateDetailsModel MainCertDetails { get; set; } = new CertificateDetailsModel();
        [JsonPropertyName("Vulnerabilities")]
        public List<DBVulnerabilityModel> Vulnerabilities { get; set; } = new List<DBVulnerabilityModel>();
        [JsonPropertyName("GetFromServer")]
        public bool GetFromServer { get; set; } = true;

        [JsonPropertyName("AzureDomains")]
        public List<DBVulnerableURLModel> AzureDomains { get; set; } = new List<DBVulnerableURLModel>();
        [JsonPropertyName("SimilarDomains")]
        public List<string> SimilarDomains { get; set; } = new List<string>();
        [JsonPropertyName("DomainDetails")]
        public CertsResponseModel DomainDetails { get; set; } = new CertsResponseModel();
        [JsonPropertyName("DomainTableDetails")]
        public List<ReportDomainDetailsModel> DomainTableDetails { get; set; } = new List<ReportDomainDetailsModel>();

        /// <summary>
        /// Every check flag defaults to false, so a check that is never evaluated reads as false;
        /// for example, a fresh result has CertIsValid false.
        /// </summary>
        [JsonPropertyName("NotSelfSigned")]
        public bool NotSelfSigned { get; set; }

        [JsonPropertyName("CertIsValid")]
        public bool CertIsValid { get; set; }

        [JsonPropertyName("CertIsNotRevoked")]
        public bool CertIsNotRevoked { get; set; }
        [JsonPropertyName("CertMatchesDomain")]
        public bool CertMatchesDomain { get; set; }

        [JsonPropertyName("StrongKey")]
        public bool StrongKey { get; set; }

        [JsonPropertyName("StrongHash")]
        public bool StrongHash { get; set; }

        [JsonPropertyName("ExpiresSoon")]
        public bool ExpiresSoon { get; set; }

        [JsonPropertyName("BlockedTLS")]
        public bool BlockedTLS { get; set; }

        [JsonPropertyName("BlockWeakCiphers")]
        public bool BlockWeakCiphers { get; set; }   
        [JsonPropertyName("NoWildCardDomains")]
        public bool NoWildCardDomains { get; set; }   
        
        [JsonPropertyName("ExpertComments")]
        public string ExpertComments { get; set; } = string.Empty;
        [JsonPropertyName("Grade")]
        public string Grade { get; set; } = string.Empty;

        public EndpointScanResultModel()
        {
        }

        /// <summary>
        /// Property initializers run before this body, so Endpoint already holds a new
        /// DBEndpointInformation whose Domain can be set. The vulnerability list is stored by
        /// reference, not copied.
        /// </summary>
        public EndpointScanResultModel(string endpoint, List<DBVulnerabilityModel> activeVulns)
        {
            Endpoint.Domain = endpoint;
            Vulnerabilities = activeVulns;
        }
    }

    public class ScanResultsModel
    {
        [JsonPropertyName("ID")]
        public string ID { get; set; } = Guid.NewGuid().ToString();
        [JsonPropertyName("TenantID")]
        public string TenantID { get; set; } = String.Empty;
        [JsonPropertyName("AgentID")]
        public string AgentID { get; set; } = String.Empty;
        [JsonPropertyName("NetworkName")]
        public string NetworkName { get; set; } = String.Empty;
        [JsonPropertyName("Endpoint")]
        public string Endpoint { get; set; } = String.Empty;
        [JsonPropertyName("IPAddress")]
        public string IPAddress { get; set; } = String.Empty;
        [JsonPropertyName("Vulnerabilities")]
        public List<DBVulnerabilityModel> Vulnerabilities { get; set; } = new List<DBVulnerabilityModel>();
        [JsonPropertyName("ScannedPorts")]
        public List<ScanPortModel> ScannedPorts { get; set; } = new List<ScanPortModel>();
        [JsonPropertyName("Certs")]
        public List<ADCSCertModel> Certs { get; set; } = new List<ADCSCertModel>();

        public ScanResultsModel()
        {
        }

        /// <summary>
        /// Reuses the stored endpoint's ID, so a result and its endpoint share an identifier.
        /// ScannedPorts is the same list object as the endpoint's, so changing one changes the
        /// other. Vulnerabilities and Certs start empty.
        /// </summary>
        public ScanResultsModel(DBInternalEndpointToScan dbEndpoint)
        {
            ID = dbEndpoint.ID;
            TenantID = dbEndpoint.TenantID;
            AgentID = dbEndpoint.AgentID;
            NetworkName = dbEndpoint.NetworkName;
            Endpoint = dbEndpoint.Endpoint;
            IPAddress = dbEndpoint.IPAddress;
            ScannedPorts = dbEndpoint.ScannedPorts;
        }
    }
}
