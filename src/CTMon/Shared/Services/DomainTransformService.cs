/*
 * Finds the registrable root of a domain name and suggests CAA DNS records from the certificate
 * authorities in a domain's certificate chain. The constructor fills a set of second-level labels,
 * and GetRootDomain uses that set to decide whether the root keeps two or three labels. A fixed
 * table of certificate authorities is built on the first CAA call and cached in the instance.
 * GetCAAEntry and GetCAAEntryValue scan the chain's CAs against that table with the same
 * first-match rules; the first returns record lines, the second only the matched entry's URL.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using CTMon.Shared.Models;

namespace CTMon.Shared.Services
{
    /// <summary>
    /// Each instance holds its own label set and CA table cache.
    /// </summary>
    public class DomainTransformService
    {
        /// <summary>
        /// Used as a set of labels (the bool values are ignored) that, when found just before the
        /// last label, mark a two-part suffix such as "co.uk". The concurrency level and the
        /// initial capacity of 50 only size the dictionary.
        /// </summary>
        private readonly ConcurrentDictionary<string, bool> _endings;
        /// <summary>
        /// Null until the first CAA lookup, then filled by BuildCAAList and reused.
        /// </summary>
        private List<CAACAInfo> _caaInfo;

        public DomainTransformService()
        {
            _endings = new ConcurrentDictionary<string, bool>(Environment.ProcessorCount * 2, 50);
            GetDomainEndings();
        }

        /// <summary>
        /// Builds the table only when none exists, so repeated calls return the same cached list.
        /// Entry order matters, because the CAA lookups stop at the first matching entry.
        /// </summary>
        private List<CAACAInfo> BuildCAAList()
        {
            if (_caaInfo == null || _caaInfo.Count == 0)
            {
                _caaInfo = new List<CAACAInfo>
                {
                    new CAACAInfo("AC Camerafirma", "camerfirma.com", "camerfirma"),
                    new CAACAInfo("ACCV (Government of Spain)", "accv.es", "accv"),
                    new CAACAInfo("Actalis", "actalis.it", "actalis"),
                    new CAACAInfo("Amazon", "amazon.com","amazon"),
                    new CAACAInfo("Asseco (Unizeto, Certum)", "certum.pl", "certum"),
                    new CAACAInfo("Buypass", "buypass.com", "buypass"),
                    new CAACAInfo("CA Disig", "disig.sk", "disig"),
                    new CAACAInfo("CATCert (Consorci AOC)", "aoc.cat", "AOC"),
                    new CAACAInfo("Certinomis (Docapost)", "www.certinomis.com", "certinomis"),
                    new CAACAInfo("Certizen (Honkong Post)", "hongkongpost.gov.hk", "Certizen"),
                    new CAACAInfo("CertSign", "certsign.ro", "certsign"),
                    new CAACAInfo("CFCA (China Financial)", "cfca.com.cn", "cfca"),
                    new CAACAInfo("Chungwa Telecom", "cht.com.tw", "cht"),
                    new CAACAInfo("Comodo", "comodo.com", "comodo"),
                    new CAACAInfo("D-TRUST", "d-trust.net", "d-trust"),
                    new CAACAInfo("Digicert", "digicert.com", "digicert"),
                    new CAACAInfo("Digicert", "digicert.com", "Baltimore CyberTrust"),
                    new CAACAInfo("ssl.com", "ssl.com", "ssl.com"),
                    new CAACAInfo("DocuSign (Keynectis, OpenTrust, Certplus)\t", "docusign.fr", "docusign"),
                    new CAACAInfo("e-tugra", "e-tugra.com", "e-tugra"),
                    new CAACAInfo("EDICOM", "edicomgroup.com", "EDICOM"),
                    new CAACAInfo("Entrust", "entrust.net", "Entrust"),
                    new CAACAInfo("Firmaprofesional", "firmaprofesional.com", "Firmaprofesional"),
                    new CAACAInfo("FNMT (Government of Spain)", "fnmt.es", "fnmt"),
                    new CAACAInfo("GlobalSign", "globalsign.com", "globalsign"),
                    new CAACAInfo("GoDaddy (Starfield Technologies)", "godaddy.com", "GoDaddy"),
                    new CAACAInfo("Google Trust Services", "pki.goog", "goog"),
                    new CAACAInfo("GRCA (Government of Taiwan)", "gca.nat.gov.tw", "gca"),
                    new CAACAInfo("HARICA", "harica.gr", "harica"),
                    new CAACAInfo("IdenTrust", "identrust.com", "identrust"),
                    new CAACAInfo("Izenpe", "izenpe.com", "izenpe"),
                    new CAACAInfo("Kamu SM", "kamusm.gov.tr", "kamusm"),
                    new CAACAInfo("Let's Encrypt", "letsencrypt.org", "let's encrypt"),
                    new CAACAInfo("Microsec e-Szigno", "e-szigno.hu", "szigno"),
                    new CAACAInfo("NetLock", "netlock.hu", "NetLock"),
                    new CAACAInfo("PKloverheid", "www.pkioverheid.nl", "PKloverheid"),
                    new CAACAInfo("PROCERT", "procert.net.ve", "PROCERT"),
                    new CAACAInfo("QuoVadis", "quovadisglobal.com", "QuoVadis"),
                    new CAACAInfo("SECOM", "secomtrust.net", "SECOM"),
                    new CAACAInfo("Sertifitseerimiskeskuse", "sk.ee", "Sertifitseerimiskeskuse"),
                    new CAACAInfo("StartCom", "startcomca.com", "StartCom"),
                    new CAACAInfo("SwissSign", "swisssign.com", "swisssign"),
                    new CAACAInfo("Sectigo", "sectigo.com", "Sectigo"),
                    new CAACAInfo("Symantec (GeoTrust, Thawte, RapidSSL)", "symantec.com", "symantec"),
                    new CAACAInfo("T-Systems (DFN-PKI)", "telesec.de", "telesec"),
                    new CAACAInfo("Telia", "telia.com", "Telia"),
                    new CAACAInfo("Trustwave", "trustwave.com", "Trustwave"),
                    new CAACAInfo("Web.com", "web.com", "web.com"),
                    new CAACAInfo("WISeKey", "wisekey.com", "wisekey.com"),
                    new CAACAInfo("WoSign", "wosign.com", "WoSign"),
                    new CAACAInfo("Network Solutions", "web.com", "Network Solutions")
                };
            }

            return _caaInfo;
        }

        public string GetRootDomain(string domain)
        {
            var subdomains = domain.Replace(")", "").Replace("(", "").Split('.');

            // Single-label input, including an empty string, is returned unchanged.
            if (subdomains.Length == 1)
            {
                return subdomains[0];
            }

            // The lookup is case-sensitive, so only lowercase labels match. The length test
            // guarantees that index Length-3 exists before it is used.
            if (_endings.TryGetValue(subdomains[subdomains.Length - 2], out _) &&
                subdomains.Length >= 3)
            {
                return $"{subdomains[subdomains.Length - 3]}.{subdomains[subdomains.Length - 2]}.{subdomains[subdomains.Length - 1]}";
            }

            return $"{subdomains[subdomains.Length - 2]}.{subdomains[subdomains.Length - 1]}";
        }

        /// <summary>
        /// Fills the suffix set; TryAdd ignores a label that is already present.
        /// </summary>
        private void GetDomainEndings()
        {
            _endings.TryAdd("com", true);
            _endings.TryAdd("co", true);
            _endings.TryAdd("org", true);
            _endings.TryAdd("edu", true);
            _endings.TryAdd("gov", true);
            _endings.TryAdd("gob", true);
            _endings.TryAdd("net", true);
            _endings.TryAdd("int", true);
            _endings.TryAdd("mil", true);
            _endings.TryAdd("ca", true); // canada
            _endings.TryAdd("in", true);
            _endings.TryAdd("gob", true);
            _endings.TryAdd("eu", true);
            _endings.TryAdd("canada", true);
            _endings.TryAdd("mn", true);
            _endings.TryAdd("texas", true);
            _endings.TryAdd("alberta", true);
            _endings.TryAdd("ottawa", true);
            _endings.TryAdd("ny", true);
        }

        /// <summary>
        /// Returns CAA record lines naming the URL of the first table entry that matches a CA in
        /// the chain, or an empty list when none matches.
        /// </summary>
        public List<string> GetCAAEntry(DBDomainChainModel domainChain)
        {
            // First build the List.
            if (_caaInfo == null || _caaInfo.Count == 0)
            {
                _caaInfo = BuildCAAList();
            }

            // Loop through the CAs in this domain chain
            var results = new List<string>();
            // CAs are visited in chain order and table entries in list order. The first match ends
            // the whole search, so later CAs are never considered.
            foreach (var ca in domainChain.CAs)
            {
                foreach (var caaInfo in _caaInfo)
                {
                    // found a matching CA
                    if (ca.Name.ToLower().Contains(caaInfo.SearchValue))
                    {
                        // Wildcard SANs produce an issuewild record and any other SAN an issue
                        // record. SANs "*.example.com" and "example.com" produce both, issuewild
                        // first.
                        if (domainChain.SANs.Any(i => i.StartsWith("*.")))
                        {
                            results.Add($"CAA 0 issuewild \"{caaInfo.URL}\"");
                        }
                        if (domainChain.SANs.Any(i => !i.StartsWith("*.")))
                        {
                            results.Add($"CAA 0 issue \"{caaInfo.URL}\"");
                        }

                        return results;
                    }

                    // Second fallback: the lowercased CA name contains the entry's URL.
                    if (ca.Name.ToLower().Contains(caaInfo.URL))
                    {
                        if (domainChain.SANs.Any(i => i.StartsWith("*.")))
                        {
                            results.Add($"CAA 0 issuewild \"{caaInfo.URL}\"");
                        }
                        if (domainChain.SANs.Any(i => !i.StartsWith("*.")))
                        {
                            results.Add($"CAA 0 issue \"{caaInfo.URL}\"");
                        }

                        return results;
                    }

                    // Last fallback: a case-insensitive match on the entry's display name.
                    if (ca.Name.ToLower().Contains(caaInfo.Name.ToLower()))
                    {
                        if (domainChain.SANs.Any(i => i.StartsWith("*.")))
                        {
                            results.Add($"CAA 0 issuewild \"{caaInfo.URL}\"");
                        }
                        if (domainChain.SANs.Any(i => !i.StartsWith("*.")))
                        {
                            results.Add($"CAA 0 issue \"{caaInfo.URL}\"");
                        }

                        return results;
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// Uses the same matching order and rules as GetCAAEntry but returns only the matched
        /// entry's URL, or an empty string when no CA matches.
        /// </summary>
        public string GetCAAEntryValue(DBDomainChainModel domainChain)
        {
            // First build the List.
            if (_caaInfo == null || _caaInfo.Count == 0)
            {
                _caaInfo = BuildCAAList();
            }

            foreach (var ca in domainChain.CAs)
            {
                foreach (var caaInfo in _caaInfo)
                {
                    // found a matching CA
                    if (ca.Name.ToLower().Contains(caaInfo.SearchValue))
                    {
                        return caaInfo.URL;
                    }

                    if (ca.Name.ToLower().Contains(caaInfo.URL))
                    {
                        return caaInfo.URL;
                    }

                    if (ca.Name.ToLower().Contains(caaInfo.Name.ToLower()))
                    {
                        return caaInfo.URL;
                    }
                }

            }

            return string.Empty;
        }
    }
}
