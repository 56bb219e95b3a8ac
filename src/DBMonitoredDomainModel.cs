/*
 * Represents a domain watched under a tenant's subscription, keyed in MongoDB by a GUID string. It
 * can be built from a single request, from one name in a bulk request that supplies the shared
 * subdomain flag and owners, or from a bare tenant, subscription and domain. Both request-based
 * constructors take the tenant from the user's claims and the subscription ID from the caller.
 */
using SSHManWeb.Shared.Models;
using MongoDB.Bson.Serialization.Attributes;

namespace CTMon.Shared.Models
{
    [BsonDiscriminator("MonitoredDomains")]
    public class DBMonitoredDomainModel
    {
        [BsonId]
        public string ID { get; set; } = Guid.NewGuid().ToString();
        public List<AADObjectModel> Owners { get; set; } = new();

        public DBMonitoredDomainModel()
        {
        }

        public DBMonitoredDomainModel(DomainMonitoringRequestModel domain,
                                      UserInfoFromClaimsModel userClaimInfo,
                                      string dbSub)
        {
            TenantID = userClaimInfo.TenantId;
            SubID = dbSub;
            Domain = domain.Domain;
            MonitorSubDomains = domain.MonitorSubDomains;
            // The request's owner list is assigned by reference, so this object and the request
            // share the same list.
            Owners = domain.Owners;
        }

        public DBMonitoredDomainModel(BulkDomainMonitoringRequestModel bulkDomainObj,
                                      string domain,
                                      UserInfoFromClaimsModel userClaimInfo,
                                      string dbSub)
        {
            TenantID = userClaimInfo.TenantId;
            SubID = dbSub;
            Domain = domain;
            MonitorSubDomains = bulkDomainObj.MonitorSubDomains;
            Owners = bulkDomainObj.Owners;
        }

        public DBMonitoredDomainModel(UserInfoFromClaimsModel? userClaimInfo, string subID, string domain)
        {
            // With no claims, the tenant ID is a fresh random GUID rather than an existing
            // tenant's ID.
            TenantID = userClaimInfo == null ? Guid.NewGuid().ToString() : userClaimInfo.TenantId;
            SubID = subID;
            Domain = domain;
        }

        public string TenantID { get; set; }
        public string SubID { get; set; }

        public string Domain { get; set; }

        public bool MonitorSubDomains { get; set; } = false;
        public bool EZCAManaged { get; set; } = false;
    }
}
