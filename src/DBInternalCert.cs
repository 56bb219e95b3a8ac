/*
 * Stores one certificate seen on an internal network, keyed in MongoDB by its thumbprint so the
 * same certificate maps to the same document. The full constructor normalizes the Base64 text and
 * copies the issuer, key type, validity window, template, owning agent and network, and the CA
 * flag. UsageType and Domains start as empty lists and are filled by appending, so a freshly built
 * object holds exactly one usage entry plus the given domains.
 */
using System.Text.Json.Serialization;

namespace CTMon.Shared.Models
{
    public class DBInternalCert
    {
        /// <summary>
        /// No key is generated here; the document key is whatever thumbprint the caller supplies.
        /// </summary>
        [MongoDB.Bson.Serialization.Attributes.BsonId]
        [JsonPropertyName("Thumbprint")]
        public string Thumbprint { get; set; } = string.Empty;

        [JsonPropertyName("SubID")]
        public string SubID { get; set; } = string.Empty;

        [JsonPropertyName("TenantID")]
        public string TenantID { get; set; } = string.Empty;

        [JsonPropertyName("AgentID")]
        public string AgentID { get; set; } = string.Empty;

        [JsonPropertyName("NetworkName")]
        public string NetworkName { get; set; } = string.Empty;

        [JsonPropertyName("Template")]
        public string Template { get; set; } = string.Empty;

        [JsonPropertyName("Base64Cert")]
        public string Base64Cert { get; set; } = string.Empty;

        [JsonPropertyName("KeyType")]
        public string KeyType { get; set; } = string.Empty;

        [JsonPropertyName("IssuingCA")]
        public string IssuingCA { get; set; } = string.Empty;

        [JsonPropertyName("UsageType")]
        public List<string> UsageType { get; set; } = new();

        [JsonPropertyName("Domains")]
        public List<string> Domains { get; set; } = new();

        [JsonPropertyName("DateAdded")]
        public DateTime DateAdded { get; set; } = DateTime.UtcNow;

        public DBInternalCert()
        {
        }

        public DBInternalCert(
            string subID,
            string tenant,
            string thumbprint,
            string base64,
            string keyType,
            string issuingCA,
            string usageType,
            List<string> domains,
            string template,
            DateTime notAfter,
            string networkName,
            string agentId,
            DateTime notBefore,
            bool caCert)
        {
            SubID = subID;
            TenantID = tenant;
            Thumbprint = thumbprint;
            // Both line break characters are removed, so a Base64 body split into 64-character
            // lines becomes one unbroken string. A null base64 throws at this call.
            Base64Cert = base64.Replace("\n", "").Replace("\r", "");
            KeyType = keyType;
            IssuingCA = issuingCA;
            UsageType.Add(usageType);
            // Names are copied one by one into this object's own list, so later changes to the
            // caller's list do not affect it.
            foreach (var domain in domains)
            {
                Domains.Add(domain);
            }
            NotAfter = notAfter;
            Template = template;
            NetworkName = networkName;
            AgentID = agentId;
            NotBefore = notBefore;
            CACert = caCert;
        }

        [JsonPropertyName("CACert")]
        public bool CACert { get; set; }

        [JsonPropertyName("NotAfter")]
        public DateTime NotAfter { get; set; }

        [JsonPropertyName("NotBefore")]
        public DateTime NotBefore { get; set; }
    }
}
