/*
 * Records an audit entry for a change to a subscription. The constructor copies the tenant and
 * subscription ID from the subscription, takes the requester from the user's claims and embeds the
 * subscription object as passed. Each entry gets a fresh GUID key and a UTC request time.
 */
using MongoDB.Bson.Serialization.Attributes;
using SSHManWeb.Shared.Models;

namespace CTMon.Shared.Models
{
    [BsonDiscriminator("AuditSubsciptions")]
    public class DBSubAuditModel
    {
        [BsonId]
        public string ID { get; set; } = Guid.NewGuid().ToString();

        public DateTime DateRequested { get; set; } = DateTime.UtcNow;

        public DBSubAuditModel()
        {
        }

        public DBSubAuditModel(DBSubscriptionModel sub, UserInfoFromClaimsModel userClaimInfo, string action)
        {
            TenantID = sub.TenantID;
            SubID = sub.SubscriptionId;
            Requester = userClaimInfo.UserName;
            Action = action;
            DBSubModel = sub;

        }

        public string TenantID { get; set; }
        public string SubID { get; set; }

        public string Requester { get; set; }

        public string Action { get; set; }

        public DBSubscriptionModel DBSubModel{ get; set; }
    }
}
