/*
 * Combines an internal agent record with the endpoints it should scan and the subscription it
 * belongs to into one JSON object. The copying constructor takes the identity, network, range and
 * certificate fields from the agent. The endpoint list and the subscription id come from separate
 * arguments.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace CTMon.Shared.Models
{
    public class AgentWithDomains
    {
        /// <summary>
        /// The domains list is stored by reference, so later changes to the caller's list also show
        /// up in Domains.
        /// </summary>
        public AgentWithDomains(DBInternalAgent agent, List<DBInternalEndpointToScan> domains,string subscriptionID)
        {
            ID= agent.ID;
            TenantID=agent.TenantID;
            SubscriptionID=subscriptionID;
            NetworkName = agent.NetworkName;
            AgentName = agent.AgentName;
            IPRange = agent.IPRange;
            DNSRange = agent.DNSRange;
            ObjectID = agent.ObjectID;
            CertificateSubject = agent.CertificateSubject;
            CertificateCAChain = agent.CertificateCAChain;
            Domains = domains;
        }
        public AgentWithDomains() { }


        /// <summary>
        /// A fresh GUID string is generated for each instance, and the copying constructor
        /// overwrites it with the agent's ID.
        /// </summary>
        [JsonPropertyName("ID")]
        public string ID { get; set; } = Guid.NewGuid().ToString();

        [JsonPropertyName("TenantID")]
        public string TenantID { get; set; } = string.Empty;

        [JsonPropertyName("NetworkName")]
        public string NetworkName { get; set; } = string.Empty;

        [JsonPropertyName("AgentName")]
        public string AgentName { get; set; } = string.Empty;

        [JsonPropertyName("ObjectID")]
        public string ObjectID { get; set; } = string.Empty;

        [JsonPropertyName("CertificateSubject")]
        public string CertificateSubject { get; set; } = string.Empty;

        [JsonPropertyName("CertificateCAChain")]
        public string CertificateCAChain { get; set; } = string.Empty;

        [JsonPropertyName("IPRange")]
        public string IPRange { get; set; } = string.Empty;

        [JsonPropertyName("DNSRange")]
        public string DNSRange { get; set; } = string.Empty;

        [JsonPropertyName("Domains")]
        public List<DBInternalEndpointToScan> Domains { get; set; } = new List<DBInternalEndpointToScan>();


        /// <summary>
        /// Declared nullable and initialized to null, so it stays null unless a constructor or the
        /// JSON sets it.
        /// </summary>
        [JsonPropertyName("SubscriptionID")]
        public string? SubscriptionID { get; set; } = null!;
    }
}
