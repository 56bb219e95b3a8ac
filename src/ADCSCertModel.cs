/*
 * Carries one certificate record with its template, issuing CA, key type, thumbprint, usage,
 * validity window and the network and agent it belongs to. It is serialized to JSON under names
 * equal to the property names. The full constructor fills every field except RequestID and
 * RequesterName, which keep their defaults until set afterwards.
 */
using System.Text.Json.Serialization;

namespace CTMon.Shared.Models
{
    public class ADCSCertModel
    {
        public ADCSCertModel() { }
        /// <summary>
        /// NotAfter sits in the middle of the parameter list and NotBefore comes last, after
        /// networkName and agentID, so callers must take care not to swap the two DateTime
        /// arguments.
        /// </summary>
        public ADCSCertModel(string cert, string template, List<string> domains, string issuer, string keyType, string thumbprint, string usageType, DateTime notAfter, string networkName, string agentID, DateTime notBefore)
        {
            Base64Cert = cert;
            CertificateTemplate = template;
            Domains = domains;
            KeyType = keyType;
            IssuingCA = issuer;
            ThumbPrint = thumbprint;
            UsageType = usageType;
            NotAfter = notAfter;
            NetworkName = networkName;
            AgentID = agentID;
            NotBefore = notBefore;
        }

        [JsonPropertyName("KeyType")]
        public string KeyType { get; set; } = string.Empty;

        [JsonPropertyName("IssuingCA")]
        public string IssuingCA { get; set; } = string.Empty;

        [JsonPropertyName("ThumbPrint")]
        public string ThumbPrint { get; set; } = string.Empty;

        /// <summary>
        /// Defaults to "HTTPS" when neither the constructor nor the JSON supplies a value.
        /// </summary>
        [JsonPropertyName("UsageType")]
        public string UsageType { get; set; } = "HTTPS";

        [JsonPropertyName("Domains")]
        public List<string> Domains { get; set; } = new List<string>();

        /// <summary>
        /// The null! initializers here and below leave these strings null at run time until they
        /// are assigned, and the parameterless constructor never sets them.
        /// </summary>
        [JsonPropertyName("RequestID")]
        public string RequestID { get; set; } = null!;

        [JsonPropertyName("Base64Cert")]
        public string Base64Cert { get; set; } = null!;

        [JsonPropertyName("CertificateTemplate")]
        public string CertificateTemplate { get; set; } = null!;

        [JsonPropertyName("RequesterName")]
        public string RequesterName { get; set; } = null!;

        [JsonPropertyName("NotAfter")]
        public DateTime NotAfter { get; set; }

        [JsonPropertyName("NotBefore")]
        public DateTime NotBefore { get; set; }

        [JsonPropertyName("NetworkName")]
        public string NetworkName { get; set; } = null!;

        [JsonPropertyName("AgentID")]
        public string AgentID { get; set; } = null!;
    }
}
