/*
 * Describes a billing subscription stored in MongoDB under its subscription ID, with SIEM
 * connection settings and per-alert switches that all default to on. It can be built from a new
 * purchase with the user's claims, from an older SubscriptionModel plus a tenant ID, from a full
 * SubscriptionModel, or from an older model plus new plan details. Each non-empty constructor sets
 * IsAzure and SupportType explicitly. Fields a constructor skips keep their defaults, such as
 * SendEmails staying true in the claims-based one.
 */
using SSHManWeb.Shared.Models;
using MongoDB.Bson.Serialization.Attributes;

namespace CTMon.Shared.Models
{
    [BsonDiscriminator("BillingSubscriptions")]
    public class DBSubscriptionModel
    {
        [BsonId]
        public string SubscriptionId { get; set; } = Guid.NewGuid().ToString();

        public bool IsActive { get; set; } = true;

        public bool SendEmails { get; set; } = true;

        public List<AADObjectModel> Owners { get; set; } = new();

        public string SIEMID { get; set; } = string.Empty;

        public string SIEMKeyLocation { get; set; } = string.Empty;

        public string SIEMURL { get; set; } = string.Empty;

        public string SIEMType { get; set; } = "Sentinel";

        //Alerts
        public bool CertificateExpiry { get; set; } = true;
        public bool TLSandCryptoSuite { get; set; } = true;
        public bool SimilarDomains { get; set; } = true;
        public bool SecurityAlerts { get; set; } = true;
        public bool DifferentCA { get; set; } = true;
        public bool NewSubDomains { get; set; } = true;
        public bool WildCardCertificates { get; set; } = true;

        public DBSubscriptionModel()
        {
        }

        /// <summary>
        /// The PlanID argument is stored as PlanName, and Owners stays empty.
        /// </summary>
        public DBSubscriptionModel(string friendlyName,
                                  UserInfoFromClaimsModel userClaimInfo,
                                  string PlanID,
                                  string status,
                                  string subID,
                                  bool isActive,
                                  int supportLevel)
        {
            SubscriptionId = subID;
            TenantID = userClaimInfo.TenantId;
            PlanName = PlanID;
            FriendlyName = friendlyName;
            IsActive = isActive;
            IsAzure = false;
            SupportType = supportLevel;
        }

        public DBSubscriptionModel(SubscriptionModel oldTenantInfo, string tenantID)
        {
            SubscriptionId = oldTenantInfo.SubscriptionId;
            TenantID = tenantID;
            SendEmails = oldTenantInfo.SendEmails;
            PlanName = oldTenantInfo.PlanName;
            FriendlyName = oldTenantInfo.FriendlyName;
            // This conversion always marks the subscription active with support level 0, whatever
            // the old record held, and leaves Owners empty.
            IsActive = true;
            IsAzure = false;
            SupportType = 0;
        }

        public DBSubscriptionModel(SubscriptionModel newSub, int supportType)
        {
            SubscriptionId = newSub.SubscriptionId;
            TenantID = newSub.TenantID;
            PlanName = newSub.PlanName;
            FriendlyName = newSub.FriendlyName;
            IsActive = newSub.IsActive;
            IsAzure = newSub.IsAzure;
            SupportType = supportType;
            // Owners are appended to this object's own list, so later edits to newSub.Owners do
            // not change it. A null list makes AddRange throw.
            Owners.AddRange(newSub.Owners);
            SendEmails = newSub.SendEmails;
        }

        /// <summary>
        /// Only FriendlyName and SendEmails come from the old record. ID, tenant, plan, status,
        /// support level and the Azure flag all come from the arguments.
        /// </summary>
        public DBSubscriptionModel(SubscriptionModel oldTenantInfo, 
                                   string tenantID, 
                                   string planID, 
                                   bool isActive, 
                                   string subID, 
                                   int supportLevel,
                                   bool isAzure)
        {
            SubscriptionId = subID;
            TenantID = tenantID;
            PlanName = planID;
            FriendlyName = oldTenantInfo.FriendlyName;
            IsActive = isActive;
            IsAzure = isAzure;
            SupportType = supportLevel;
            SendEmails = oldTenantInfo.SendEmails;
        }

        public string TenantID { get; set; }
        public string PlanName { get; set; }
        public string FriendlyName { get; set; }

        public bool IsAzure { get; set; }

        public bool Deleted { get; set; } = false;
        public int SupportType { get; set; } = 0;

        public bool SIEMConnected { get; set; }
    }
}
