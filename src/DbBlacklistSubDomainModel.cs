/*
 * MongoDB record under the Blacklist discriminator whose _id is a domain string, with no other
 * fields.
 */
using MongoDB.Bson.Serialization.Attributes;

namespace CTMon.Shared.Models
{
    [BsonDiscriminator("Blacklist")]
    public class DBBlacklistSubDomainModel
    {
        public DBBlacklistSubDomainModel() { }

        public DBBlacklistSubDomainModel(string domain)
        {
            Domain = domain;
        }

        [BsonId]
        public string Domain { get; set; } = string.Empty;
    }
}
