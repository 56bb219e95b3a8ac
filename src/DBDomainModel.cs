/*
 * MongoDB and JSON record keyed by domain. It holds that domain's certificate chains, a NextDomain
 * string, and a RealDomain that can differ from the key.
 */
using MongoDB.Bson.Serialization.Attributes;
using System.Text.Json.Serialization;

namespace CTMon.Shared.Models
{
    [BsonDiscriminator("Domains")]
    [BsonIgnoreExtraElements]
    public class DBDomainModel
    {
        public DBDomainModel() { }
        /// <summary>
        /// RealDomain mirrors the key when no separate value is given.
        /// </summary>
        public DBDomainModel(string domain, List<DBDomainChainModel> chains)
        {
            Domain = domain;
            Chains = chains;
            RealDomain = domain;
        }

        public DBDomainModel(string domain, List<DBDomainChainModel> chains, string realDomain)
        {
            Domain = domain;
            Chains = chains;
            RealDomain = realDomain;
        }

        public DBDomainModel(DBInternalCert cert)
        {
            // Uses the certificate's first SAN as the key. When Domains is empty, the key and
            // RealDomain are both empty strings.
            Domain = cert.Domains.FirstOrDefault("");
            Chains = new List<DBDomainChainModel> { new DBDomainChainModel(cert) };
            RealDomain = Domain;
        }

        [BsonId]
        [JsonPropertyName("Domain")]
        public string Domain { get; set; } = string.Empty;

        [JsonPropertyName("Chains")]
        public List<DBDomainChainModel> Chains { get; set; } = new List<DBDomainChainModel>();

        [JsonPropertyName("NextDomain")]
        public string NextDomain { get; set; } = string.Empty;


        [JsonPropertyName("RealDomain")]
        public string RealDomain { get; set; } = string.Empty;
    }
}
