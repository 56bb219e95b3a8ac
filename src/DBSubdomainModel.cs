/*
 * Stores the subdomains found under a domain, keyed in MongoDB by the domain string, with
 * RealDomain holding the root domain passed to the constructor. The constructor keeps the caller's
 * subdomain list by reference instead of copying it.
 */
using MongoDB.Bson.Serialization.Attributes;

namespace CTMon.Shared.Models
{
    [BsonDiscriminator("SubDomains")]
    public class DBSubdomainModel
    {
        [BsonId]
        public string Domain { get; set; } = string.Empty;
        public string RealDomain { get; set; } = string.Empty;
        public List<DBSubdomainDetailsModel> Subdomains { get; set; } = new();

        public string NextDomain { get; set; } = string.Empty;

        public DBSubdomainModel()
        {
        }

        public DBSubdomainModel(string domain, string rootDomain, List<DBSubdomainDetailsModel> subdomains)
        {
            Domain = domain;
            RealDomain = rootDomain;
            Subdomains = subdomains;
        }
    }
}
