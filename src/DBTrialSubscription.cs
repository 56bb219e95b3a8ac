/*
 * Records a trial subscription for a tenant, keyed in MongoDB by the subscription ID. CreateDate
 * defaults to the local time of creation and ExpiryDate to 30 days later, so a trial created on
 * day 1 expires on day 31. The constructor marks the trial active, with ActivatedRealSub false.
 */
using SSHManWeb.Shared.Models;
using MongoDB.Bson.Serialization.Attributes;

namespace CTMon.Shared.Models
{
    [BsonDiscriminator("TrialSubscriptions")]
    public class DbTrialSubscription
    {
        [BsonId]
        public string? SubscriptionID { get; set; }

        public string? TenantID { get; set; }
        public bool IsActive { get; set; }
        public bool ActivatedRealSub { get; set; }
        public DateTimeOffset CreateDate { get; set; } = DateTimeOffset.Now;
        public DateTimeOffset ExpiryDate { get; set; } = DateTimeOffset.Now.AddDays(30);

        public DbTrialSubscription() { }

        public DbTrialSubscription(UserInfoFromClaimsModel userClaimInfo, string subID)
        {
            SubscriptionID = subID;
            TenantID = userClaimInfo.TenantId;
            IsActive = true;
            ActivatedRealSub = false;
        }
    }
}
