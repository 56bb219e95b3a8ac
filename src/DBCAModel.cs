/*
 * MongoDB record for a CA certificate, keyed by its thumbprint, that stores the certificate text
 * and an expiration date under short element names.
 */
using MongoDB.Bson.Serialization.Attributes;

namespace CTMon.Shared.Models
{
    [BsonDiscriminator("CAs")]
    public class DBCAModel
    {
        public DBCAModel() { }

        public DBCAModel(string thumbprint, string cert, DateTime expiration)
        {
            Thumbprint = thumbprint;
            Cert = cert;
            ExpirationDate = expiration;
        }
        [BsonId]
        [BsonElement("Thumb")]
        public string Thumbprint { get; set; } = string.Empty;

        [BsonElement("Cert")]
        public string Cert { get; set; } = string.Empty;

        /// <summary>
        /// Defaults to the UTC time of construction when no expiration is supplied.
        /// </summary>
        [BsonElement("Exp")]
        public DateTime ExpirationDate { get; set; } = DateTime.UtcNow;
    }
}
