/*
 * Names an internal network within a tenant and subscription, stored in MongoDB under a fresh GUID
 * key with fixed JSON names. The two-argument constructor sets only tenant and subscription, so
 * NetworkName stays empty until it is assigned.
 */
using MongoDB.Bson.Serialization.Attributes;
using System.Text.Json.Serialization;

namespace CTMon.Shared.Models
{
    public class DBInternalNetwork
    {
        [BsonId]
        [JsonPropertyName("ID")]
        public string ID { get; set; } = Guid.NewGuid().ToString();

        [JsonPropertyName("TenantID")]
        public string TenantID { get; set; } = string.Empty;

        [JsonPropertyName("SubscriptionID")]
        public string SubscriptionID { get; set; } = string.Empty;


        [JsonPropertyName("NetworkName")]
        public string NetworkName { get; set; } = string.Empty;

        public DBInternalNetwork()
        {
        }

        public DBInternalNetwork(string tenantID, string subID)
        {
            TenantID = tenantID;
            SubscriptionID = subID;
        }
    }
}
