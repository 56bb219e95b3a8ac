/*
 * Represents one vulnerability finding. It is stored as a MongoDB document under the
 * "Vulnerabilities" discriminator and sent as JSON. The constructors fill the tenant, subscription
 * and monitoring-domain references in one of three ways: from a monitored domain record, from an
 * internal endpoint record plus a separate subscription ID, or with fresh random GUIDs when no
 * owner record is passed. Every constructor that takes a thumbprint upper-cases it, so thumbprints
 * stored through these paths are upper case. Properties a constructor does not set keep their
 * initializer defaults: empty strings, false flags, and the UTC construction time for both dates.
 */
using MongoDB.Bson.Serialization.Attributes;
using System.Text.Json.Serialization;

namespace CTMon.Shared.Models
{
    [BsonDiscriminator("Vulnerabilities")]
    public class DBVulnerabilityModel
    {
        /// <summary>
        /// ID is both the Mongo _id and the JSON "ID". Each new instance gets a new GUID string
        /// unless something overwrites it.
        /// </summary>
        [BsonId]
        [JsonPropertyName("ID")]
        public string ID { get; set; } = Guid.NewGuid().ToString();
        [JsonPropertyName("TenantID")]
        public string TenantID { get; set; } = String.Empty;
        [JsonPropertyName("SubID")]
        public string SubID { get; set; } = String.Empty;
        [JsonPropertyName("MonitoringDomainID")]
        public string MonitoringDomainID { get; set; } = String.Empty;
        [JsonPropertyName("Domain")]
        public string Domain { get; set; } = String.Empty;
        [JsonPropertyName("VulnerabilityFound")]
        public string VulnerabilityFound { get; set; } = String.Empty;
        /// <summary>
        /// DateFixed is nullable and no constructor sets it, so it stays null until assigned. It is
        /// independent of the Fixed flag.
        /// </summary>
        [JsonPropertyName("DateFixed")]
        public DateTime? DateFixed { get; set; }
        [JsonPropertyName("CertThumbprint")]
        public string CertThumbprint { get; set; } = String.Empty;
        [JsonPropertyName("Fixed")]
        public bool Fixed { get; set; }
        [JsonPropertyName("Ignored")]
        public bool Ignored { get; set; }
        [JsonPropertyName("Details")]
        public string Details { get; set; } = String.Empty;
        [JsonPropertyName("ExtraDomain")]
        public string ExtraDomain { get; set; } = String.Empty;
        /// <summary>
        /// ExpiryDate defaults to the construction time in UTC. Only the two constructors that take
        /// expiryDate replace it, so records from the other constructors carry their creation time
        /// here.
        /// </summary>
        [JsonPropertyName("ExpiryDate")]
        public DateTime ExpiryDate { get; set; } = DateTime.UtcNow;
        /// <summary>
        /// DateFound is never set by a constructor, so it is the UTC time the object was built.
        /// </summary>
        [JsonPropertyName("DateFound")]
        public DateTime DateFound { get; set; } = DateTime.UtcNow;
        [JsonPropertyName("AgentID")]
        public string AgentID { get; set; } = String.Empty;
        [JsonPropertyName("NetworkName")]
        public string NetworkName { get; set; } = String.Empty;
        /// <summary>
        /// Only the constructors that take a DBInternalEndpointToScan set InternalCert to true.
        /// </summary>
        [JsonPropertyName("InternalCert")]
        public bool InternalCert { get; set; }
        [JsonPropertyName("IgnoredBy")]
        public string IgnoredBy { get; set; } = String.Empty;

        /// <summary>
        /// Leaves every default in place. Because the class has several constructors, this public
        /// parameterless one is what the JSON serializer uses.
        /// </summary>
        public DBVulnerabilityModel()
        {
        }

        /// <summary>
        /// Finding against a monitored domain with no certificate. Tenant, subscription and
        /// monitoring ID are copied from the domain record, while subDomain becomes Domain, so the
        /// affected host can differ from the monitored domain.
        /// </summary>
        public DBVulnerabilityModel(string subDomain, DBMonitoredDomainModel domain, string vuln, string details)
        {
            TenantID = domain.TenantID;   
            SubID = domain.SubID;   
            MonitoringDomainID = domain.ID;   
            Domain = subDomain;   
            VulnerabilityFound = vuln;   
            Details = details;
        }

        /// <summary>
        /// No owner record is given, so TenantID, SubID and MonitoringDomainID each get their own
        /// new GUID. The finding therefore matches no existing tenant or domain, and two calls
        /// produce two unrelated tenants.
        /// </summary>
        public DBVulnerabilityModel(string subDomain, string vuln, string details)
        {
            TenantID = Guid.NewGuid().ToString();
            SubID = Guid.NewGuid().ToString();
            MonitoringDomainID = Guid.NewGuid().ToString();
            Domain = subDomain;   
            VulnerabilityFound = vuln;   
            Details = details;
        }

        /// <summary>
        /// Same random-ID form with a thumbprint added. ToUpper means a null thumbprint throws
        /// NullReferenceException.
        /// </summary>
        public DBVulnerabilityModel(string subDomain, string vuln, string thumbprint, string details)
        {
            TenantID = Guid.NewGuid().ToString();
            SubID = Guid.NewGuid().ToString();
            MonitoringDomainID = Guid.NewGuid().ToString();
            Domain = subDomain;   
            VulnerabilityFound = vuln;
            CertThumbprint = thumbprint.ToUpper();
            Details = details;
        }

        /// <summary>
        /// Internal-endpoint form. Tenant and monitoring ID come from the endpoint record, the
        /// subscription comes from the subID argument, InternalCert is set and extraDomain is kept.
        /// </summary>
        public DBVulnerabilityModel(string subDomain, DBInternalEndpointToScan domain, string subID, string vuln, string thumbprint, string details, string extraDomain)
        {
            TenantID = domain.TenantID;
            SubID = subID;
            MonitoringDomainID = domain.ID;
            Domain = subDomain;
            VulnerabilityFound = vuln;
            InternalCert = true;
            CertThumbprint = thumbprint.ToUpper();
            Details = details;
            ExtraDomain = extraDomain;
        }

        /// <summary>
        /// Thumbprint is upper-cased before storing, e.g. "ab12cd" becomes "AB12CD".
        /// </summary>
        public DBVulnerabilityModel(string subDomain, DBMonitoredDomainModel domain, string vuln, string thumbprint, string details)
        {
            TenantID = domain.TenantID;
            SubID = domain.SubID;
            MonitoringDomainID = domain.ID;
            Domain = subDomain;
            VulnerabilityFound = vuln;
            CertThumbprint = thumbprint.ToUpper();
            Details = details;
        }

        /// <summary>
        /// Same as the thumbprint form above, but ExpiryDate takes the given value instead of the
        /// construction time.
        /// </summary>
        public DBVulnerabilityModel(string subDomain, DBMonitoredDomainModel domain, string vuln, string thumbprint, string details, DateTime expiryDate)
        {
            TenantID = domain.TenantID;
            SubID = domain.SubID;
            MonitoringDomainID = domain.ID;
            Domain = subDomain;
            VulnerabilityFound = vuln;
            CertThumbprint = thumbprint.ToUpper();
            Details = details;
            ExpiryDate = expiryDate;
        }

        /// <summary>
        /// Uses the monitored domain's own Domain rather than a subdomain argument, and the other
        /// host goes into ExtraDomain. No thumbprint is set, so CertThumbprint stays empty.
        /// </summary>
        public DBVulnerabilityModel(DBMonitoredDomainModel domain, string vuln, string details, string extraDomain)
        {
            TenantID = domain.TenantID;
            SubID = domain.SubID;
            MonitoringDomainID = domain.ID;
            Domain = domain.Domain;
            VulnerabilityFound = vuln;
            ExtraDomain = extraDomain;
            Details = details;
        }

        public DBVulnerabilityModel(string subDomain, DBMonitoredDomainModel domain,  string vuln, string thumbprint, string details, string extraDomain)
        {
            TenantID = domain.TenantID;   
            SubID = domain.SubID;   
            MonitoringDomainID = domain.ID;   
            Domain = subDomain;
            VulnerabilityFound = vuln;   
            CertThumbprint = thumbprint.ToUpper();
            Details = details;
            ExtraDomain = extraDomain;
        }

        /// <summary>
        /// Internal form without a certificate, so CertThumbprint stays empty and ExpiryDate stays
        /// at construction time.
        /// </summary>
        public DBVulnerabilityModel(string subDomain, DBInternalEndpointToScan domain, string subID, string vuln, string details)
        {
            TenantID = domain.TenantID;
            SubID = subID;
            MonitoringDomainID = domain.ID;
            Domain = subDomain;
            VulnerabilityFound = vuln;
            InternalCert = true;
            Details = details;
        }

        public DBVulnerabilityModel(string subDomain, DBInternalEndpointToScan domain, string subID, string vuln, string thumbprint, string details)
        {
            TenantID = domain.TenantID;
            SubID = subID;
            MonitoringDomainID = domain.ID;
            Domain = subDomain;
            VulnerabilityFound = vuln;
            InternalCert = true;
            Details = details;
            CertThumbprint = thumbprint.ToUpper();
        }

        /// <summary>
        /// Internal form that also takes expiryDate, replacing the construction-time default.
        /// </summary>
        public DBVulnerabilityModel(string subDomain, DBInternalEndpointToScan domain, string subID, string vuln, string thumbprint, string details, DateTime expiryDate)
        {
            TenantID = domain.TenantID;
            SubID = subID;
            MonitoringDomainID = domain.ID;
            Domain = subDomain;
            VulnerabilityFound = vuln;
            InternalCert = true;
            ExpiryDate = expiryDate;
            Details = details;
            CertThumbprint = thumbprint.ToUpper();
        }
    }
}
