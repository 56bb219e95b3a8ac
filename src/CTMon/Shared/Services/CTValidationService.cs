/*
 * Static validators that check incoming API request models and report the outcome as an
 * APIResultModel with a Success flag and a Message. Most return at the first failed rule;
 * ValidateSIEMInfo instead runs every check, so its last failure sets the message. Several
 * validators also change the request in place: domains are cleaned or lowercased and stripped of
 * http(s) prefixes, and endpoint IDs can be replaced with new GUIDs, so callers should read the
 * request object again after validating it. ValidateSubInfo chains into ValidateSIEMInfo,
 * ValidateInternalDomainReq relies on ValidateDomainAndIPs, and GUID and URL format checks go to
 * FormatCheckerService.
 */
using CTMon.Shared.Models;
using SSHManWeb.Shared.Models;
using SSHManWeb.Shared.Services;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text.RegularExpressions;

namespace CTMon.Shared.Services
{
    public static class CTValidationService
    {
        /// <summary>
        /// Only one branch runs, so the message names the first failing case. The dot test counts
        /// dot-separated parts: "localhost" fails, but "example." passes because its trailing empty
        /// part still counts.
        /// </summary>
        public static APIResultModel ValidateDomainReq(DomainRequestModel domainRequest)
        {
            var model = new APIResultModel(true);
            if (domainRequest == null)
            {
                model.Success = false;
                model.Message = "Error: Domain Request cannot be null";
            }
            else if (string.IsNullOrEmpty(domainRequest.Domain) ||
                domainRequest.Domain.Split(".").Length < 2)
            {
                model.Success = false;
                model.Message = "Error: Invalid domain";
            }
            else
            {
                // Cleanup runs only after the checks pass, so the caller gets a normalized domain
                // only when validation succeeds.
                domainRequest.Domain = CleanupDomain(domainRequest.Domain);
            }

            return model;
        }

        /// <summary>
        /// Returns at the first failed check, in the order written. ID must be a GUID, while
        /// tenant, agent and network only need to be non-blank.
        /// </summary>
        public static APIResultModel ValidateScanResults(ScanResultsModel scanResult)
        {
            if (scanResult == null)
            {
                return new APIResultModel(false, "Error: Please include your scan results.");
            }

            if (!FormatCheckerService.IsGuid(scanResult.ID))
            {
                return new APIResultModel(false, "Error: Invalid Endpoint ID");
            }

            if (string.IsNullOrWhiteSpace(scanResult.TenantID))
            {
                return new APIResultModel(false, "Error: Invalid Tenant ID");
            }

            if (string.IsNullOrWhiteSpace(scanResult.AgentID))
            {
                return new APIResultModel(false, "Error: Invalid Agent ID");
            }

            if (string.IsNullOrWhiteSpace(scanResult.NetworkName))
            {
                return new APIResultModel(false, "Error: Invalid Network Name");
            }

            // Either a host name or an IP address is enough; the check fails only when both are
            // blank.
            if (string.IsNullOrWhiteSpace(scanResult.Endpoint) &&
                string.IsNullOrWhiteSpace(scanResult.IPAddress))
            {
                return new APIResultModel(false, "Error: Invalid Endpoint");
            }

            // Rejects the result only when both collections are null or empty; a single non-empty
            // list is enough.
            if ((scanResult.ScannedPorts == null || !scanResult.ScannedPorts.Any()) &&
                (scanResult.Vulnerabilities == null || !scanResult.Vulnerabilities.Any()))
            {
                return new APIResultModel(false, "Error: There is no new data to save");
            }

            return new APIResultModel(true);
        }

        public static string CleanupDomain(string domain)
        {
            return Regex.Replace(domain.Trim(), @"[a-z]+:\/\/", "", RegexOptions.IgnoreCase).Split('/')[0].ToLower();
        }

        /// <summary>
        /// Checks the subscription and the list, then passes each entry to ValidateDomainAndIPs
        /// with wildcards disallowed, stopping at the first invalid entry. An empty Domains list
        /// passes.
        /// </summary>
        public static APIResultModel ValidateInternalDomainReq(InternalDomainsReqModel monitoredDomain)
        {
            if (monitoredDomain == null)
            {
                return new APIResultModel(false, "Monitor Domain cannot be null");
            }

            if (string.IsNullOrWhiteSpace(monitoredDomain.SubscriptionID))
            {
                return new APIResultModel(false, "SubscriptionID cannot be empty");
            }

            if (monitoredDomain.Domains == null)
            {
                return new APIResultModel(false, "Domains cannot be null");
            }

            foreach (var item in monitoredDomain.Domains)
            {
                if (!ValidateDomainAndIPs(item, false))
                {
                    // The rejected value is echoed in the message with its '<' characters removed.
                    return new APIResultModel(false, $"Invalid domain {item.Replace("<", "")}");
                }
            }

            return new APIResultModel(true);
        }

        /// <summary>
        /// Network names must be ASCII letters and digits only, so spaces, hyphens and underscores
        /// are rejected.
        /// </summary>
        public static APIResultModel ValidateInternalNetwork(DBInternalNetwork networkReq)
        {
            if (networkReq == null)
            {
                return new APIResultModel(false, "Network cannot be null");
            }

            if (string.IsNullOrWhiteSpace(networkReq.SubscriptionID))
            {
                return new APIResultModel(false, "SubscriptionID cannot be empty");
            }

            if (string.IsNullOrWhiteSpace(networkReq.TenantID))
            {
                return new APIResultModel(false, "TenantID cannot be empty");
            }

            if (string.IsNullOrWhiteSpace(networkReq.NetworkName) ||
                !Regex.IsMatch(networkReq.NetworkName, @"^[a-zA-Z0-9]+$"))
            {
                return new APIResultModel(false, "Only Alphanumeric characters are valid for network names");
            }

            return new APIResultModel(true);
        }

        /// <summary>
        /// Validates tenant, network name, the ObjectID list, and the optional DNS and IP ranges in
        /// that order, returning at the first failure.
        /// </summary>
        public static APIResultModel ValidateInternalAgent(DBInternalAgent agentReq)
        {
            if (agentReq == null)
            {
                return new APIResultModel(false, "Network cannot be null");
            }

            if (string.IsNullOrWhiteSpace(agentReq.TenantID))
            {
                return new APIResultModel(false, "TenantID cannot be empty");
            }

            if (string.IsNullOrWhiteSpace(agentReq.NetworkName) ||
                !Regex.IsMatch(agentReq.NetworkName, @"^[a-zA-Z0-9]+$"))
            {
                return new APIResultModel(false, "Only Alphanumeric characters are valid for network names");
            }

            if (string.IsNullOrWhiteSpace(agentReq.ObjectID))
            {
                return new APIResultModel(false, "ObjectID cannot be empty");
            }

            // ObjectID may hold several comma-separated GUIDs. Each is trimmed before the check,
            // so "guid1, guid2" is accepted.
            foreach (var item in agentReq.ObjectID.Split(','))
            {
                if (!FormatCheckerService.IsGuid(item.Trim()))
                {
                    return new APIResultModel(false, "Invalid ObjectID");
                }
            }

            // DNSRange is optional. When given, it must be exactly two single characters joined by
            // one hyphen.
            if (!string.IsNullOrWhiteSpace(agentReq.DNSRange))
            {
                if (!agentReq.DNSRange.Contains('-'))
                {
                    return new APIResultModel(false,
                        $"Error in DNS Range format. Please use the following format first letter - last letter for example a-d");
                }

                // The split catches input such as "a-b-c", which passes the hyphen check but
                // yields three parts.
                var rangeLetters = agentReq.DNSRange.Split('-');
                if (rangeLetters.Length != 2)
                {
                    return new APIResultModel(false,
                        $"Error in DNS Range format. Please use the following format first letter - last letter for example a-d");
                }


                if (rangeLetters[0].Length != 1 || rangeLetters[1].Length != 1)
                {
                    return new APIResultModel(false,
                        $"Error in DNS Range format. Please use the following format first letter - last letter for example a-d");
                }

                // Compares character codes. "a-d" passes, "d-a" fails, and "a-a" passes because
                // the second condition excludes equal letters. Uppercase codes sort before
                // lowercase, so "A-b" also passes.
                if (rangeLetters[0][0] >= rangeLetters[1][0] &&
                    rangeLetters[0][0] != rangeLetters[1][0])
                {
                    return new APIResultModel(false, "Error: Invalid pattern in DNS range. The first letter must be earlier in the alphabet than the second letter.");
                }
            }

            if (!string.IsNullOrWhiteSpace(agentReq.IPRange))
            {
                if (!Regex.IsMatch(agentReq.IPRange, @"^(25[0-5]|2[0-4]\d|1\d\d|[1-9]?\d)\.(25[0-5]|2[0-4]\d|1\d\d|[1-9]?\d)\.(25[0-5]|2[0-4]\d|1\d\d|[1-9]?\d)\.(25[0-5]|2[0-4]\d|1\d\d|[1-9]?\d)($|/(8|16|24|32))$"))
                {
                    return new APIResultModel(false, "Invalid IP range");
                }
            }

            return new APIResultModel(true);
        }

        /// <summary>
        /// Checks each endpoint in turn, then requires every item to share the first item's
        /// NetworkName and AgentID, using ordinal, case-sensitive string comparison.
        /// </summary>
        public static APIResultModel ValidateInternalAgentEndpoints(List<DBInternalEndpointToScan> endpoints, bool randomizeGUIDs = false)
        {
            if (endpoints == null)
            {
                return new APIResultModel(false, "Error: Endpoints cannot be null");
            }

            if (endpoints.Count == 0)
            {
                return new APIResultModel(false, "Error: Endpoints cannot be empty");
            }

            foreach (var item in endpoints)
            {
                if (!FormatCheckerService.IsGuid(item.AgentID))
                {
                    return new APIResultModel(false, "Error: Invalid Agent ID");
                }

                if (!FormatCheckerService.IsGuid(item.ID))
                {
                    return new APIResultModel(false, "Error: Invalid Endpoint ID");
                }

                if (string.IsNullOrWhiteSpace(item.Endpoint) && string.IsNullOrWhiteSpace(item.IPAddress))
                {
                    return new APIResultModel(false, "Error: Endpoint cannot be empty");
                }

                if (string.IsNullOrWhiteSpace(item.NetworkName))
                {
                    return new APIResultModel(false, "Error: Network Name cannot be empty");
                }


                // IDs are replaced as each item passes its own checks, so if a later item fails,
                // earlier items already carry new IDs. The incoming ID must still be a valid GUID,
                // because the check runs before the replacement.
                if (randomizeGUIDs)
                {
                    item.ID = Guid.NewGuid().ToString();
                }
            }

            // Index 0 always exists here because an empty list was rejected above.
            var firstNetworkName = endpoints[0].NetworkName;
            if (endpoints.Any(x => x.NetworkName != firstNetworkName))
            {
                return new APIResultModel(false, "Error: Only endpoints from the same network can be processed in the same call");
            }

            var firstAgentID = endpoints[0].AgentID;
            if (endpoints.Any(x => x.AgentID != firstAgentID))
            {
                return new APIResultModel(false, "Error: Only endpoints from the same agent can be processed in the same call");
            }

            return new APIResultModel(true);
        }

        /// <summary>
        /// Returns true for a lowercase host-like string or an IPv4 address or CIDR. The first
        /// pattern needs a lowercase letter or digit followed by at least one more character from
        /// lowercase letters, digits, '-' and '.', so uppercase input and single-character names
        /// fail.
        /// </summary>
        public static bool ValidateDomainAndIPs(string domain, bool allowWildCards)
        {
            if (string.IsNullOrWhiteSpace(domain))
            {
                return false;
            }

            // With wildcards allowed, one leading "*." is dropped and the remainder is validated,
            // so "*.example.com" is checked as "example.com".
            if (allowWildCards &&
                domain.StartsWith("*."))
            {
                domain = domain.Remove(0, 2);
            }

            return Regex.IsMatch(domain, @"^[a-z\d]+[a-z\d\-\.]+$") ||
                   Regex.IsMatch(domain, @"^(25[0-5]|2[0-4]\d|1\d\d|[1-9]?\d)\.(25[0-5]|2[0-4]\d|1\d\d|[1-9]?\d)\.(25[0-5]|2[0-4]\d|1\d\d|[1-9]?\d)\.(25[0-5]|2[0-4]\d|1\d\d|[1-9]?\d)($|/(8|16|24|32))$");

        }

        /// <summary>
        /// Updates and returns the passed-in result rather than a new one. The checks do not stop
        /// at the first failure, so the last failing check sets Message. Example: a Sentinel tenant
        /// with a non-GUID SIEMID and a blank key, with checkKey true, ends with "Invalid Workspace
        /// Key".
        /// </summary>
        public static APIResultModel ValidateSIEMInfo(SubscriptionModel tenantInfo, APIResultModel result, bool checkKey)
        {
            // Tenants with no SIEM connection skip every check and get result back unchanged.
            if (!tenantInfo.SIEMConnected)
            {
                return result;
            }

            if (!AppConstants.SIEMTYPESEZMon.Contains(tenantInfo.SIEMType))
            {
                result.Success = false;
                result.Message = "Invalid SIEM provider";
            }

            // Sentinel expects a GUID in SIEMID, while Splunk Cloud and Webhook expect a URL
            // there. SIEMKey is required only when checkKey is true.
            if ("Sentinel".Equals(tenantInfo.SIEMType))
            {
                if (!FormatCheckerService.IsGuid(tenantInfo.SIEMID))
                {
                    result.Success = false;
                    result.Message = "Invalid Workspace ID";
                }

                if (checkKey)
                {
                    if (string.IsNullOrWhiteSpace(tenantInfo.SIEMKey))
                    {
                        result.Success = false;
                        result.Message = "Invalid Workspace Key";
                    }
                }
            }
            else if ("Splunk Cloud".Equals(tenantInfo.SIEMType))
            {
                if (!FormatCheckerService.IsValidUrl(tenantInfo.SIEMID))
                {
                    result.Success = false;
                    result.Message = "Invalid URL please enter the full URL for example https://examle.splunkcloud.com";
                }

                if (checkKey)
                {
                    if (string.IsNullOrWhiteSpace(tenantInfo.SIEMKey))
                    {
                        result.Success = false;
                        result.Message = "Invalid Workspace Key";
                    }
                }
            }
            else if ("Webhook".Equals(tenantInfo.SIEMType))
            {
                if (!FormatCheckerService.IsValidUrl(tenantInfo.SIEMID))
                {
                    result.Success = false;
                    result.Message = "Invalid URL please enter the full URL for example https://examle.splunkcloud.com";
                }

                if (checkKey)
                {
                    if (string.IsNullOrWhiteSpace(tenantInfo.SIEMKey))
                    {
                        result.Success = false;
                        result.Message = "Invalid shared key";
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Requires a non-blank domain with at least one dot and, optionally, at least one owner,
        /// then normalizes the domain in place.
        /// </summary>
        public static APIResultModel ValidateMonitoringReq(DomainMonitoringRequestModel domainRequest, bool validateOwners = true)
        {
            var model = new APIResultModel(true);
            if (domainRequest == null)
            {
                model.Success = false;
                model.Message = "Error: Monitoring Request cannot be null";
            }
            else if (string.IsNullOrWhiteSpace(domainRequest.Domain))
            {
                model.Success = false;
                model.Message = "Error: Monitoring Request requires a domain";
            }
            else if (domainRequest.Domain.Split('.').Length < 2)
            {
                model.Success = false;
                model.Message = "Error: Monitoring Request requires a valid domain";
            }
            else
            {
                if (validateOwners)
                {
                    if (domainRequest.Owners == null || !domainRequest.Owners.Any())
                    {
                        model.Success = false;
                        model.Message = "Error: Monitoring Request requires at least one valid owner";
                        return model;
                    }
                }

                domainRequest.Domain = domainRequest.Domain.ToLower().
                    Replace("https://", "").
                    Replace("http://", "").
                    Trim();
            }

            return model;
        }

        /// <summary>
        /// Rejects a null request, an empty domain list or missing owners before looking at the
        /// individual domains.
        /// </summary>
        public static APIResultModel ValidateMonitoringReq(BulkDomainMonitoringRequestModel domainRequest, bool validateOwners = true)
        {
            var model = new APIResultModel(true);
            if (domainRequest == null)
            {
                model.Success = false;
                model.Message = "Error: Monitoring Request cannot be null";
                return model;
            }

            if (domainRequest.Domains == null || !domainRequest.Domains.Any())
            {
                model.Success = false;
                model.Message = "Error: Monitoring Request requires a domain";
                return model;
            }

            if (validateOwners)
            {
                if (domainRequest.Owners == null || !domainRequest.Owners.Any())
                {
                    model.Success = false;
                    model.Message = "Error: Monitoring Request requires at least one valid owner";
                    return model;
                }
            }

            // Entries are rewritten in place as the loop runs, so when one fails the dot check,
            // earlier entries are already normalized. Empty or blank entries fail through the dot
            // check because they contain no dot.
            for (var i = 0; i < domainRequest.Domains.Count; i++)
            {
                var domain = domainRequest.Domains[i];

                if (domain.Split('.').Length < 2)
                {
                    model.Success = false;
                    model.Message = "Error: Monitoring Request requires a valid domain";
                    return model;
                }

                domainRequest.Domains[i] = domain.ToLower().
                    Replace("https://", "").
                    Replace("http://", "").
                    Trim();
            }
            return model;
        }

        /// <summary>
        /// Only checks presence and a dot; unlike the other domain validators, it leaves
        /// request.Domain unchanged.
        /// </summary>
        public static APIResultModel ValidateCAARequest(CAARequestModel request)
        {
            var model = new APIResultModel(true);
            if (request == null)
            {
                model.Success = false;
                model.Message = "Error: Request cannot be null";
            }
            else if (string.IsNullOrWhiteSpace(request.Domain))
            {
                model.Success = false;
                model.Message = "Error: CAA requires a domain";
            }
            else if (request.Domain.Split('.').Length < 2)
            {
                model.Success = false;
                model.Message = "Error: CAA requires a valid domain";
            }

            return model;
        }

        /// <summary>
        /// Checks the name and owners, then hands off to ValidateSIEMInfo with a fresh successful
        /// result, passing validateKey as its checkKey.
        /// </summary>
        public static APIResultModel ValidateSubInfo(SubscriptionModel sub, bool validateKey = false)
        {
            if (sub == null)
            {
                return new APIResultModel(false, $"Subscription information cannot be null");
            }

            if (string.IsNullOrWhiteSpace(sub.FriendlyName))
            {
                return new APIResultModel(false, $"Please enter a valid subscription name");
            }

            if (sub.Owners == null || !sub.Owners.Any())
            {
                return new APIResultModel(false, $"Please enter at least one valid subscription owner");
            }

            return ValidateSIEMInfo(sub, new APIResultModel(true), validateKey);
        }

        /// <summary>
        /// Presence-only checks; the format of the domain is not validated here.
        /// </summary>
        public static APIResultModel ValidateMonitoredDomainDetails(MonitoredDomainDetailsModel monitoredDomain)
        {
            if (monitoredDomain == null)
            {
                return new APIResultModel(false, $"Monitor Domain cannot be null");
            }

            if (string.IsNullOrWhiteSpace(monitoredDomain.Domain))
            {
                return new APIResultModel(false, $"Domain cannot be empty");
            }

            if (string.IsNullOrWhiteSpace(monitoredDomain.MonitoringID))
            {
                return new APIResultModel(false, $"Monitoring ID cannot be empty");
            }

            if (monitoredDomain.Owners == null || !monitoredDomain.Owners.Any())
            {
                return new APIResultModel(false, $"At least one owner is required");
            }

            return new APIResultModel(true);
        }

        /// <summary>
        /// Checks email, name, price and, when includePayID is true, the payment method, returning
        /// at the first failure.
        /// </summary>
        public static APIResultModel ValidateBillingRequest(StripeBillingRequest createSubscriptionReq, bool includePayID)
        {
            var model = new APIResultModel(true);
            if (createSubscriptionReq == null)
            {
                model.Success = false;
                model.Message = "Invalid Subscription request";
                return model;
            }

            // The blank check runs first, then EmailAddressAttribute from DataAnnotations decides
            // whether the address format is acceptable.
            if (string.IsNullOrWhiteSpace(createSubscriptionReq.BillingEmail) ||
                 !new EmailAddressAttribute().IsValid(createSubscriptionReq.BillingEmail))
            {
                model.Success = false;
                model.Message = "Invalid Email";
                return model;
            }

            if (string.IsNullOrWhiteSpace(createSubscriptionReq.BillingName))
            {
                model.Success = false;
                model.Message = "Invalid Name";
                return model;
            }

            if (string.IsNullOrWhiteSpace(createSubscriptionReq.Price))
            {
                model.Success = false;
                model.Message = "Invalid Subscription";
                return model;
            }

            if (includePayID)
            {
                if (string.IsNullOrWhiteSpace(createSubscriptionReq.PaymentMethod))
                {
                    model.Success = false;
                    model.Message = "Invalid Payment Method";
                    return model;
                }
            }

            return model;
        }
    }
}
