/*
 * Port scan records for one host and port together with the certificate seen there. ScanPortModel
 * and ScanPortWithVulnerabilities share the same fields, the second adding a findings list, and
 * each has a constructor that copies from the other. Converting to ScanPortModel drops the
 * findings, and converting back starts with an empty findings list. The Certificate object is
 * passed by reference in both directions, so both records point to one certificate.
 */
using SSHManWeb.Shared.Models;
using System.Text.Json.Serialization;

namespace CTMon.Shared.Models
{
    public class ScanPortModel
    {
        [JsonPropertyName("Port")]
        public int Port { get; set; }
        /// <summary>
        /// Host and Certificate have no initializer, so the parameterless and host/port
        /// constructors leave Certificate null. The parameterless constructor also leaves Host
        /// null.
        /// </summary>
        [JsonPropertyName("Host")]
        public string Host { get; set; }
        [JsonPropertyName("CertificateThumbprint")]
        public string CertificateThumbprint { get; set; } = string.Empty;
        [JsonPropertyName("LastUpTime")]
        public DateTime LastUpTime { get; set; }
        /// <summary>
        /// LastScan defaults to the current UTC time, while LastUpTime defaults to
        /// DateTime.MinValue.
        /// </summary>
        [JsonPropertyName("LastScan")]
        public DateTime LastScan { get; set; } = DateTime.UtcNow;
        [JsonPropertyName("Certificate")]
        public ADCSCertModel Certificate { get; set; }

        public ScanPortModel()
        {
        }

        public ScanPortModel(string host, int port)
        {
            Host = host;
            Port = port;
        }

        public ScanPortModel(ScanPortWithVulnerabilities existing)
        {
            Port = existing.Port;
            Host = existing.Host;
            CertificateThumbprint = existing.CertificateThumbprint;
            LastUpTime = existing.LastUpTime;
            LastScan = existing.LastScan;
            Certificate = existing.Certificate;
        }

        /// <summary>
        /// Builds an entry from a stored internal certificate before any scan. Both times are set
        /// to DateTime.MinValue, overriding LastScan's current-time default. Usage types are joined
        /// with ", ", so ["A", "B"] becomes "A, B".
        /// </summary>
        public ScanPortModel(DBInternalCert cert, int port, string host)
        {
            Port = port;
            Host = host;
            CertificateThumbprint = cert.Thumbprint;
            LastUpTime = DateTime.MinValue;
            LastScan = DateTime.MinValue;
            Certificate = new ADCSCertModel(cert.Base64Cert, cert.Template, cert.Domains, cert.IssuingCA, cert.KeyType, cert.Thumbprint, String.Join(", ", cert.UsageType), cert.NotAfter, cert.NetworkName, cert.AgentID, cert.NotBefore);
        }
    }

    public class ScanPortWithVulnerabilities
    {
        [JsonPropertyName("Port")]
        public int Port { get; set; }
        [JsonPropertyName("Host")]
        public string Host { get; set; }
        [JsonPropertyName("CertificateThumbprint")]
        public string CertificateThumbprint { get; set; } = string.Empty;
        [JsonPropertyName("LastUpTime")]
        public DateTime LastUpTime { get; set; }
        [JsonPropertyName("LastScan")]
        public DateTime LastScan { get; set; } = DateTime.UtcNow;
        [JsonPropertyName("Vulnerabilities")]
        public List<DBVulnerabilityModel> Vulnerabilities { get; set; } = new List<DBVulnerabilityModel>();
        [JsonPropertyName("Certificate")]
        public ADCSCertModel Certificate { get; set; }

        public ScanPortWithVulnerabilities()
        {
        }

        public ScanPortWithVulnerabilities(string host, int port)
        {
            Host = host;
            Port = port;
        }


        /// <summary>
        /// Copies every shared field. Vulnerabilities keeps its empty-list initializer because
        /// ScanPortModel has no findings.
        /// </summary>
        public ScanPortWithVulnerabilities(ScanPortModel existing)
        {
            Port = existing.Port;
            Host = existing.Host;
            CertificateThumbprint = existing.CertificateThumbprint;
            LastUpTime = existing.LastUpTime;
            LastScan = existing.LastScan;
            Certificate = existing.Certificate;
        }
    }
}
