/*
 * MongoDB record whose _id is the domain string itself, with a separate LastID string that starts
 * empty.
 */
namespace CTMon.Shared.Models
{
    public class DBBoughtDomainModel
    {
        public DBBoughtDomainModel() { }
        public DBBoughtDomainModel(string domain)
        {
            Domain = domain;
        }


        [MongoDB.Bson.Serialization.Attributes.BsonId]
        public string Domain { get; set; } = string.Empty;

        public string LastID { get; set; } = string.Empty;
    }
}
