/*
 * Stores one certificate of a domain's chain: its subject, thumbprint, validity window, SANs and a
 * list of small CA entries. These use short BSON element names and longer JSON names. Unknown
 * fields in stored documents are skipped on read. One constructor builds the object from an
 * internal certificate record, the other from values that are already parsed.
 */
using MongoDB.Bson.Serialization.Attributes;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace CTMon.Shared.Models
{

    [BsonIgnoreExtraElements]
    public class DBDomainChainModel
    {
        public DBDomainChainModel() { }

        public DBDomainChainModel(DBInternalCert cert)
        {
            // Newline and carriage return characters are removed, so the base64 body is stored as
            // a single line.
            Cert = cert.Base64Cert.Replace("\n","").Replace("\r","");
            Thumbprint = cert.Thumbprint;
            NotAfter = cert.NotAfter;
            SANs = cert.Domains;
            // Only the issuer name is known here, so the single CA entry gets an empty thumbprint,
            // while NotBefore and SubjectName keep their defaults.
            CAs.Add(new DBTinyCAModel(cert.IssuingCA, ""));
        }
        public DBDomainChainModel(string cert, string subjectName, string thumbprint, DateTime notAfter, DateTime notBefore, List<string> sans, List<DBTinyCAModel> tinyCAs)
        {
            Cert = cert;
            SubjectName = subjectName;
            Thumbprint = thumbprint;
            NotAfter = notAfter;
            NotBefore = notBefore;
            SANs = sans;
            CAs = tinyCAs;
        }

        [BsonElement("Cert")]
        [JsonPropertyName("Cert")]
        public string Cert { get; set; } = string.Empty;

        [BsonElement("SN")]
        [JsonPropertyName("SubjectName")]
        public string SubjectName { get; set; } = string.Empty;

        [BsonElement("Thumb")]
        [JsonPropertyName("Thumbprint")]
        public string Thumbprint { get; set; } = string.Empty;

        [BsonElement("NB")]
        [JsonPropertyName("NotBefore")]
        public DateTime NotBefore { get; set; } = DateTime.UtcNow;

        [BsonElement("NA")]
        [JsonPropertyName("NotAfter")]
        public DateTime NotAfter { get; set; } = DateTime.UtcNow;

        [BsonElement("SANs")]
        [JsonPropertyName("SANs")]
        public List<string> SANs { get; set; } = new List<string>();

        [BsonElement("CAs")]
        [JsonPropertyName("CAs")]
        public List<DBTinyCAModel> CAs { get; set; } = new List<DBTinyCAModel>();
    }

    [BsonIgnoreExtraElements]
    public class DBTinyCAModel
    {
        public DBTinyCAModel() { }

        public DBTinyCAModel(string name, string thumbprint)
        {
            Name = name;
            Thumbprint = thumbprint;
        }

        [BsonElement("Name")]
        [JsonPropertyName("Name")]
        public string Name { get; set; } = string.Empty;

        /// <summary>
        /// Stored under the element name Thumb, the same one DBDomainChainModel and DBCAModel use
        /// for thumbprints.
        /// </summary>
        [BsonElement("Thumb")]
        [JsonPropertyName("Thumbprint")]
        public string Thumbprint { get; set; } = string.Empty;

    }
}
