/*
 * Runs CTValidationService over each kind of request and pins down both the pass or fail outcome
 * and the exact error text. Several validators also normalise their input in place, so some facts
 * inspect the request after validation. The helpers build a valid baseline, and each case changes
 * one field of it to reach one error path.
 */
using CTMon.Shared.Models;
using CTMon.Shared.Services;
using SSHManWeb.Shared.Models;
using Xunit;

namespace CTMon.Shared.Tests
{
    public class ValidationTests
    {
        /// <summary>
        /// Fixed GUIDs let object, agent and endpoint IDs pass GUID checks and can be recognised
        /// after the IDs are renewed.
        /// </summary>
        private const string Guid1 = "0f8fad5b-d9cb-469f-a165-70867728950e";
        private const string Guid2 = "7c9e6679-7425-40de-944b-e07fc1f90ae7";

        private static List<AADObjectModel> Owners() => new() { new AADObjectModel(Guid1, "owner@example.com", "User") };

        [Fact]
        public void DomainLookupIsValidatedAndCleaned()
        {
            var request = new DomainRequestModel { Domain = "  HTTPS://Www.Example.com/path " };

            Assert.True(CTValidationService.ValidateDomainReq(request).Success);
            Assert.Equal("www.example.com", request.Domain);
            // A name without a dot is rejected as an invalid domain.
            Assert.Equal("Error: Invalid domain", CTValidationService.ValidateDomainReq(new DomainRequestModel { Domain = "localhost" }).Message);
        }

        [Fact]
        public void MonitoringRequestsNormaliseTheirDomains()
        {
            var single = new DomainMonitoringRequestModel(" HTTPS://Shop.Example.COM", true, Owners());
            var bulk = new BulkDomainMonitoringRequestModel { Domains = new() { "http://A.example.com", "b.example.org " }, Owners = Owners() };
            var details = new MonitoredDomainDetailsModel { MonitoringID = Guid1, Domain = "example.com", Owners = Owners() };

            Assert.True(CTValidationService.ValidateMonitoringReq(single).Success);
            Assert.Equal("shop.example.com", single.Domain);
            Assert.True(CTValidationService.ValidateMonitoringReq(bulk).Success);
            // Bulk domains are normalised one at a time in place, and their order is kept.
            Assert.Equal(new[] { "a.example.com", "b.example.org" }, bulk.Domains);
            Assert.True(CTValidationService.ValidateMonitoredDomainDetails(details).Success);
        }

        [Fact]
        public void MonitoringRequestsNeedOwnersOnlyWhenAsked()
        {
            var single = new DomainMonitoringRequestModel("example.com");
            var bulk = new BulkDomainMonitoringRequestModel { Domains = new() { "example.com" } };

            // Owners are required by default, and passing false as the second argument skips that
            // check for single and bulk requests.
            Assert.Equal("Error: Monitoring Request requires at least one valid owner", CTValidationService.ValidateMonitoringReq(single).Message);
            Assert.True(CTValidationService.ValidateMonitoringReq(single, false).Success);
            Assert.False(CTValidationService.ValidateMonitoringReq(bulk).Success);
            Assert.True(CTValidationService.ValidateMonitoringReq(bulk, false).Success);
            Assert.Equal("At least one owner is required",
                CTValidationService.ValidateMonitoredDomainDetails(new MonitoredDomainDetailsModel { MonitoringID = Guid1, Domain = "example.com" }).Message);
        }

        [Fact]
        public void BulkRequestStopsAtTheFirstInvalidDomain()
        {
            // The second domain has no dot, so the bulk check reports the valid-domain error.
            var bulk = new BulkDomainMonitoringRequestModel { Domains = new() { "example.com", "intranet" }, Owners = Owners() };

            Assert.Equal("Error: Monitoring Request requires a valid domain", CTValidationService.ValidateMonitoringReq(bulk).Message);
            // An empty bulk request gets a different message from one that contains a bad domain.
            Assert.Equal("Error: Monitoring Request requires a domain",
                CTValidationService.ValidateMonitoringReq(new BulkDomainMonitoringRequestModel { Owners = Owners() }).Message);
        }

        [Fact]
        public void CAARequestNeedsADomainWithADot()
        {
            Assert.True(CTValidationService.ValidateCAARequest(new CAARequestModel { Domain = "example.com" }).Success);
            Assert.Equal("Error: CAA requires a domain", CTValidationService.ValidateCAARequest(new CAARequestModel()).Message);
            Assert.Equal("Error: CAA requires a valid domain", CTValidationService.ValidateCAARequest(new CAARequestModel { Domain = "example" }).Message);
        }

        /// <summary>
        /// The type! operator silences the nullable warning so the null case in the SIEM theory can
        /// reach the validator.
        /// </summary>
        private static SubscriptionModel Sub(string? type, string id, string key) => new()
        {
            FriendlyName = "Contoso",
            Owners = Owners(),
            SIEMConnected = true,
            SIEMType = type!,
            SIEMID = id,
            SIEMKey = key,
        };

        [Fact]
        public void SubscriptionWithSentinelConnectionIsValid()
        {
            Assert.True(CTValidationService.ValidateSubInfo(Sub("Sentinel", Guid1, "key"), true).Success);
            // ValidateSubInfo with false accepts an empty Splunk Cloud key, while the SIEM theory,
            // which passes true, rejects one.
            Assert.True(CTValidationService.ValidateSubInfo(Sub("Splunk Cloud", "https://contoso.splunkcloud.com", ""), false).Success);
            // A subscription with no owners fails with the owner message.
            Assert.Equal("Please enter at least one valid subscription owner",
                CTValidationService.ValidateSubInfo(new SubscriptionModel { FriendlyName = "Contoso" }).Message);
        }

        /// <summary>
        /// Each row breaks one rule for one SIEM type. Sentinel needs a GUID workspace ID, the
        /// URL-based types need an absolute http or https URL, a blank or empty key fails, and an
        /// unlisted or null type is rejected.
        /// </summary>
        [Theory]
        [InlineData("Sentinel", "not-a-guid", "key", "Invalid Workspace ID")]
        [InlineData("Sentinel", Guid1, " ", "Invalid Workspace Key")]
        [InlineData("Splunk Cloud", "contoso.splunkcloud.com", "key", "Invalid URL please enter the full URL for example https://examle.splunkcloud.com")]
        [InlineData("Splunk Cloud", "https://contoso.splunkcloud.com", "", "Invalid Workspace Key")]
        [InlineData("Webhook", "ftp://hooks.example.com", "key", "Invalid URL please enter the full URL for example https://examle.splunkcloud.com")]
        [InlineData("Webhook", "https://hooks.example.com/alerts", "", "Invalid shared key")]
        [InlineData("QRadar", "https://qradar.example.com", "key", "Invalid SIEM provider")]
        [InlineData(null, "https://qradar.example.com", "key", "Invalid SIEM provider")]
        public void SIEMConnectionRejectsBadIDsAndMissingKeys(string? type, string id, string key, string message)
        {
            // A successful result is passed in, and the validator is expected to return a failed
            // result carrying the message.
            var result = CTValidationService.ValidateSIEMInfo(Sub(type, id, key), new APIResultModel(true), true);

            Assert.False(result.Success);
            Assert.Equal(message, result.Message);
        }

        [Fact]
        public void SIEMConnectionIsNotCheckedWhenNotConnected()
        {
            // With SIEMConnected false, even an unknown type with an empty ID and key passes.
            var sub = Sub("QRadar", "", "");
            sub.SIEMConnected = false;

            Assert.True(CTValidationService.ValidateSubInfo(sub, true).Success);
        }

        /// <summary>
        /// PaymentMethod is left empty so the payment check can be switched on and off through the
        /// second argument.
        /// </summary>
        private static StripeBillingRequest Billing() => new()
        {
            BillingEmail = "billing@example.com",
            BillingName = "Contoso",
            Price = "price_monthly",
        };

        [Fact]
        public void BillingRequestChecksEmailAndPaymentMethodWhenAsked()
        {
            var withoutPayment = Billing();
            var badEmail = Billing();
            badEmail.BillingEmail = "billing.example.com";

            Assert.True(CTValidationService.ValidateBillingRequest(withoutPayment, false).Success);
            Assert.Equal("Invalid Payment Method", CTValidationService.ValidateBillingRequest(withoutPayment, true).Message);
            Assert.Equal("Invalid Email", CTValidationService.ValidateBillingRequest(badEmail, false).Message);
            // A null request gets its own message instead of failing with an exception.
            Assert.Equal("Invalid Subscription request", CTValidationService.ValidateBillingRequest(null!, false).Message);
        }

        /// <summary>
        /// ObjectID may list several GUIDs separated by a comma and a space. The default DNS range
        /// a-d and the /24 IP range both pass.
        /// </summary>
        private static DBInternalAgent Agent(string objectID = Guid1 + ", " + Guid2, string dns = "a-d", string ip = "10.0.0.0/24") => new("tenant", "Office1")
        {
            ObjectID = objectID,
            DNSRange = dns,
            IPRange = ip,
        };

        [Fact]
        public void InternalNetworkAndAgentAreValid()
        {
            Assert.True(CTValidationService.ValidateInternalNetwork(new DBInternalNetwork("tenant", "sub") { NetworkName = "Office1" }).Success);
            // The space breaks the alphanumeric rule for network names.
            Assert.Equal("Only Alphanumeric characters are valid for network names",
                CTValidationService.ValidateInternalNetwork(new DBInternalNetwork("tenant", "sub") { NetworkName = "Office 1" }).Message);
            Assert.True(CTValidationService.ValidateInternalAgent(Agent()).Success);
        }

        /// <summary>
        /// The rows cover a non-GUID item in the ObjectID list, a reversed letter range, a missing
        /// dash, multi-letter and three-part ranges, and a /12 IP range, which is rejected while
        /// the default /24 passes.
        /// </summary>
        [Theory]
        [InlineData(Guid1 + ",admins", "a-d", "", "Invalid ObjectID")]
        [InlineData(Guid1, "d-a", "", "Error: Invalid pattern in DNS range. The first letter must be earlier in the alphabet than the second letter.")]
        [InlineData(Guid1, "ad", "", "Error in DNS Range format. Please use the following format first letter - last letter for example a-d")]
        [InlineData(Guid1, "ab-d", "", "Error in DNS Range format. Please use the following format first letter - last letter for example a-d")]
        [InlineData(Guid1, "a-c-d", "", "Error in DNS Range format. Please use the following format first letter - last letter for example a-d")]
        [InlineData(Guid1, "", "10.0.0.0/12", "Invalid IP range")]
        public void InternalAgentRejectsBadObjectIDsAndRanges(string objectID, string dns, string ip, string message)
        {
            Assert.Equal(message, CTValidationService.ValidateInternalAgent(Agent(objectID, dns, ip)).Message);
        }

        [Fact]
        public void InternalDomainsAndIPsAreValidated()
        {
            // A host name, a single IPv4 address and a CIDR range are all accepted in one request.
            var request = new InternalDomainsReqModel("sub", new List<string> { "server01.corp.local", "10.1.2.3", "10.1.0.0/16" });

            Assert.True(CTValidationService.ValidateInternalDomainReq(request).Success);
            request.Domains.Add("<script>");
            // The expected message shows the rejected entry without its leading angle bracket.
            Assert.Equal("Invalid domain script>", CTValidationService.ValidateInternalDomainReq(request).Message);
        }

        [Fact]
        public void WildcardsPassOnlyWhenAllowed()
        {
            // The second argument decides whether a leading *. label is accepted.
            Assert.True(CTValidationService.ValidateDomainAndIPs("*.corp.local", true));
            Assert.False(CTValidationService.ValidateDomainAndIPs("*.corp.local", false));
        }

        /// <summary>
        /// Two endpoints on one network and one agent, the first given by host name and the second
        /// by IP, each with a GUID ID.
        /// </summary>
        private static List<DBInternalEndpointToScan> Endpoints() => new()
        {
            new DBInternalEndpointToScan { ID = Guid1, TenantID = "tenant", AgentID = Guid2, NetworkName = "Office1", Endpoint = "server01.corp.local" },
            new DBInternalEndpointToScan { ID = Guid2, TenantID = "tenant", AgentID = Guid2, NetworkName = "Office1", IPAddress = "10.1.2.3" },
        };

        [Fact]
        public void AgentEndpointsGetNewIDsWhenAsked()
        {
            // Two separate lists keep the renewal run from changing the IDs that the other run
            // checks.
            var kept = Endpoints();
            var renewed = Endpoints();

            Assert.True(CTValidationService.ValidateInternalAgentEndpoints(kept).Success);
            Assert.Equal(Guid1, kept[0].ID);
            // With true, every endpoint gets a new ID that differs from the old IDs and from the
            // other new ones.
            Assert.True(CTValidationService.ValidateInternalAgentEndpoints(renewed, true).Success);
            Assert.DoesNotContain(renewed, e => e.ID == Guid1 || e.ID == Guid2);
            Assert.NotEqual(renewed[0].ID, renewed[1].ID);
        }

        [Fact]
        public void AgentEndpointsMustShareOneNetworkAndOneAgent()
        {
            // Each copy changes one field of the valid baseline to reach one error.
            var twoNetworks = Endpoints();
            twoNetworks[1].NetworkName = "Office2";
            var twoAgents = Endpoints();
            twoAgents[1].AgentID = Guid1;
            var badAgent = Endpoints();
            badAgent[0].AgentID = "agent";
            var noEndpoint = Endpoints();
            // With IPAddress cleared, the second endpoint has neither a host name nor an IP, which
            // counts as an empty endpoint.
            noEndpoint[1].IPAddress = "";

            Assert.Equal("Error: Only endpoints from the same network can be processed in the same call",
                CTValidationService.ValidateInternalAgentEndpoints(twoNetworks).Message);
            Assert.Equal("Error: Only endpoints from the same agent can be processed in the same call",
                CTValidationService.ValidateInternalAgentEndpoints(twoAgents).Message);
            Assert.Equal("Error: Invalid Agent ID", CTValidationService.ValidateInternalAgentEndpoints(badAgent).Message);
            Assert.Equal("Error: Endpoint cannot be empty", CTValidationService.ValidateInternalAgentEndpoints(noEndpoint).Message);
            // An empty list gets the plural message, which differs from the message for one empty
            // entry.
            Assert.Equal("Error: Endpoints cannot be empty", CTValidationService.ValidateInternalAgentEndpoints(new()).Message);
        }

        [Fact]
        public void ScanResultsNeedSomethingToSave()
        {
            var endpoint = Endpoints()[0];
            // A single scanned port is enough new data to save.
            endpoint.ScannedPorts.Add(new ScanPortModel("server01.corp.local", 443));
            var withPort = new ScanResultsModel(endpoint);
            var empty = new ScanResultsModel(Endpoints()[1]);

            Assert.True(CTValidationService.ValidateScanResults(withPort).Success);
            Assert.Equal("Error: There is no new data to save", CTValidationService.ValidateScanResults(empty).Message);
            // A vulnerability on its own also counts as new data.
            empty.Vulnerabilities.Add(new DBVulnerabilityModel("10.1.2.3", CTLogConstants.SELFSIGNED, CTLogConstants.SELFSIGNEDDESCRIPTION));
            Assert.True(CTValidationService.ValidateScanResults(empty).Success);
            // An ID that is not a GUID fails even when there is data to save.
            empty.ID = "endpoint";
            Assert.Equal("Error: Invalid Endpoint ID", CTValidationService.ValidateScanResults(empty).Message);
        }
    }
}
