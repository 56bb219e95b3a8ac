/*
 * Records an audit entry for a change to a monitored domain. The constructor copies the tenant and
 * subscription IDs from the domain, takes the requester's name from the user's claims and embeds
 * the whole domain object, which MongoDB stores under the class discriminator.
 */
using MongoDB.Bson.Serialization.Attributes;
using SSHManWeb.Shared.Models;

namespace CTMon.Shared.Models
{
    [BsonDiscriminator("AuditMonitoredDomains")]
    public class DBDomainRegAuditModel
    {
        [BsonId]
        public string ID { get; set; } = Guid.NewGuid().ToString();

        public DateTime DateRequested { get; set; } = DateTime.UtcNow;

        public DBDomainRegAuditModel()
        {
        }

        public DBDomainRegAuditModel(DBMonitoredDomainModel dbDomain, UserInfoFromClaimsModel userClaimInfo, string action)
        {
            TenantID = dbDomain.TenantID;
            SubID = dbDomain.SubID;
            Requester = userClaimInfo.UserName;
            Action = action;
            DBMonitoredDomainReq = dbDomain;

        }

        public string TenantID { get; set; }
        public string SubID { get; set; }

        public string Requester { get; set; }

        public string Action { get; set; }

        public DBMonitoredDomainModel DBMonitoredDomainReq{ get; set; }
    }
}
