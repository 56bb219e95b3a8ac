/*
 * Holds a customer subscription: identity, plan, owners, SIEM connection settings and per-alert
 * toggles. It is built empty, from a SaaSSubSubscription record, or from its stored
 * DBSubscriptionModel form, and each path leaves different members at their defaults.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using SSHManWeb.Shared.Models;

namespace CTMon.Shared.Models
{
    public class SubscriptionModel
    {
        public SubscriptionModel()
        {
           
        }

        /// <summary>
        /// Marks the subscription active only when saasSubscriptionStatus equals Subscribed,
        /// ignoring case: "subscribed" gives true and "Suspended" gives false, while a null status
        /// throws. IsAzure is forced to true, the SIEM settings and alert toggles keep their
        /// defaults, and the purchaser is added as the single User owner to the empty default list.
        /// </summary>
        public SubscriptionModel(SaaSSubSubscription saaSSub)
        {
            SubscriptionId = saaSSub.id;
            TenantID = saaSSub.purchaser.tenantId;
            PlanName = saaSSub.planId;
            IsActive = saaSSub.saasSubscriptionStatus.Equals("Subscribed", StringComparison.InvariantCultureIgnoreCase);
            IsAzure = true;
            FriendlyName = saaSSub.name;
            
            Owners.Add(new AADObjectModel(saaSSub.purchaser.objectId, saaSSub.purchaser.emailId, "User"));
        }

        /// <summary>
        /// Copies stored values member by member. SIEMKey and Exists are not copied, so SIEMKey
        /// stays empty and Exists stays true.
        /// </summary>
        public SubscriptionModel(DBSubscriptionModel sub)
        {
            SubscriptionId = sub.SubscriptionId;
            TenantID = sub.TenantID;
            IsActive = sub.IsActive;
            IsAzure = sub.IsAzure;
            PlanName = sub.PlanName;
            FriendlyName = sub.FriendlyName;
            Owners = sub.Owners;
            SIEMConnected = sub.SIEMConnected;
            SIEMID = sub.SIEMID;
            SIEMURL = sub.SIEMURL;
            SIEMType = sub.SIEMType;
            SendEmails = sub.SendEmails;
            CertificateExpiry = sub.CertificateExpiry;
            TLSandCryptoSuite = sub.TLSandCryptoSuite;
            SimilarDomains = sub.SimilarDomains;
            SecurityAlerts = sub.SecurityAlerts;
            DifferentCA = sub.DifferentCA;
            NewSubDomains = sub.NewSubDomains;
            WildCardCertificates = sub.WildCardCertificates;
        }

        /// <summary>
        /// A new GUID string is generated on every construction, including deserialization. It is
        /// replaced whenever a constructor or the JSON supplies an ID.
        /// </summary>
        [JsonPropertyName("SubscriptionId")]
        public string SubscriptionId { get; set; } = Guid.NewGuid().ToString();

        [JsonPropertyName("TenantID")]
        public string TenantID { get; set; }

        [JsonPropertyName("IsActive")]
        public bool IsActive { get; set; } = true;

        [JsonPropertyName("Exists")] 
        public bool Exists { get; set; } = true;

        [JsonPropertyName("IsAzure")]
        public bool IsAzure { get; set; }

        [JsonPropertyName("PlanName")]
        public string PlanName { get; set; }

        [JsonPropertyName("FriendlyName")]
        public string FriendlyName { get; set; }

        [JsonPropertyName("Owners")]
        public List<AADObjectModel> Owners { get; set; } = new List<AADObjectModel>();

        [JsonPropertyName("SIEMConnected")]
        public bool SIEMConnected { get; set; }

        [JsonPropertyName("SendEmails")]
        public bool SendEmails { get; set; } = true;

        [JsonPropertyName("SIEMID")]
        public string SIEMID { get; set; } = string.Empty;

        [JsonPropertyName("SIEMKey")]
        public string SIEMKey { get; set; } = string.Empty;

        [JsonPropertyName("SIEMURL")]
        public string SIEMURL { get; set; } = string.Empty;

        [JsonPropertyName("SIEMType")]
        public string SIEMType { get; set; } = "Sentinel";

        /// <summary>
        /// The alert toggles from here on have no JsonPropertyName, so their JSON names follow the
        /// serializer's naming policy instead of being fixed like the members above.
        /// </summary>
        public bool CertificateExpiry { get; set; } = true;

        public bool TLSandCryptoSuite { get; set; } = true;

        public bool SimilarDomains { get; set; } = true;

        public bool SecurityAlerts { get; set; } = true;

        public bool DifferentCA { get; set; } = true;

        public bool NewSubDomains { get; set; } = true;

        public bool WildCardCertificates { get; set; } = true;
    }
}
