/*
 * Central table of user-facing status messages, vulnerability titles and descriptions, action
 * labels, and protocol and key-type names. Several description templates contain $TOKEN$
 * placeholders that the strings themselves never fill in. Token spelling and case differ between
 * templates, so each template needs its own replacements. The three read-only lists at the end are
 * built from the constants above them, so changing one of those constant values also changes what
 * the lists contain.
 */
namespace CTMon.Shared.Models
{
    public static class CTLogConstants
    {
        /// <summary>
        /// Returned when a lookup finds no subscriptions; NOACTIVESUBS below is the variant for
        /// when none of them are active.
        /// </summary>
        public const string NOSUBS = "No Subscriptions where found";

        /// <summary>
        /// Returned when a thumbprint lookup matches no certificate.
        /// </summary>
        public const string NOCERTFOUND = "No certificate was found please ensure you entered the correct thumbprint";

        public const string NoChange = "No change was detected";

        public const string NOACTIVESUBS = "No Active Subscriptions where found";

        /// <summary>
        /// Subject line text for an email, and the square brackets are part of the literal.
        /// </summary>
        public const string SIEMEMAILSUBJECT = "[Action Required] Fix SIEM Connection";

        /// <summary>
        /// Input validation messages for a bad tenant id and a bad domain.
        /// </summary>
        public const string INVALIDTENANT = "Invalid Tenant ID";

        public const string INVALIDDOMAIN = "Invalid Domain, please enter a valid domain";

        /// <summary>
        /// Each finding type below comes as a pair: a short title constant and a matching
        /// DESCRIPTION constant with the longer explanation.
        /// </summary>
        public const string NEWDOMVULN = "New sub domain registered";

        public const string NEWDOMVULNDESCRIPTION = "New sub domain found, please verify with that this action was done by someone in your organization.";

        /// <summary>
        /// Covers a stored certificate that is nearing expiry with no renewal, which is separate
        /// from EXPIRINGCERT, the pair for the certificate a web server is serving.
        /// </summary>
        public const string DBEXPIRINGCERT = "Certificate is expiring soon";

        public const string DBEXPIRINGCERTDESCRIPTION = "Your domain's certificate is expiring soon, and it has not been renewed. renew your certificate and replace the expiring certificate to avoid an outage";

        public const string CAVALIDATEERROR = "Error validating installed certificate chain";

        public const string CERTVALIDATEERROR = "Error validating installed certificate";

        public const string DIFFERENTROOT = "The certificate was issued from a different Root CA";

        /// <summary>
        /// Contains seven tokens: $DOMAIN$, $CERTTHUMBPRINT$, $SUBJECTName$, $NEWCA$,
        /// $NewCAThumbprint$, $OLDCA$ and $OldCAThumbprint$. Their case is mixed, so any
        /// replacement must match each spelling exactly.
        /// </summary>
        public const string DIFFERENTROOTDESCRIPTION = "A new certificate for your domain $DOMAIN$ (thumbprint $CERTTHUMBPRINT$ subject name: $SUBJECTName$)  has been created from a new CA: $NEWCA$ with thumbprint: $NewCAThumbprint$ (Previous certificate was created by $OLDCA$ with thumbprint: $OldCAThumbprint$). Please make sure this action was performed by your team.";

        /// <summary>
        /// Pair for a certificate that has been renewed while an older one is still being served.
        /// </summary>
        public const string LATESTCERTNOTINSTALLED = "The newest certificate is not installed in server";

        public const string LATESTCERTNOTINSTALLEDDESCRIPTION = "A certificate that is expiring soon has been renewed, but our systems detect that it has not been installed in all your web servers.";

        public const string NOSUBJECTALT = "No subject alternative name matches the domain.";

        public const string NOSUBJECTALTDESCRIPTION = "The certificate returned by the server does not have any subject names matching the domain, this can cause an error when the user is accessing the site";

        public const string NOCERT = "The server did not serve a certificate when an HTTP request was sent";

        public const string NOCERTDESCRIPTION = "The server did not return a certificate. Please make sure HTTPS is enabled and the server has a valid certificate and the certificate is binded to this domain.";

        /// <summary>
        /// Both this title and its description contain a $PORT$ token meant to take the port
        /// number.
        /// </summary>
        public const string NoCertPort = "The server did not serve a certificate when a connection was sent to port: $PORT$";

        public const string NoCertPortDescription = "The server did not return a certificate. Please make sure port $PORT$  has a certificate for encrpypted comunication.";

        /// <summary>
        /// The title and the description here are identical strings.
        /// </summary>
        public const string EXPIRINGCERT = "The certificate installed in the web server is expiring soon";

        public const string EXPIRINGCERTDESCRIPTION = "The certificate installed in the web server is expiring soon";

        /// <summary>
        /// Pair for a certificate found in the PKI database scan but on none of the servers.
        /// </summary>
        public const string OrphanCertificate = "The certificate was not found in any of your servers";

        public const string OrphanCertificateDESCRIPTION = "The certificate was found while scanning your PKI database, but it was not found in any of your web servers. Please make sure this certificate is not being used by any of your services.";

        public const string AZVULN = "Your domain is vulnerable to domain takeover";

        /// <summary>
        /// Contains a $RESOURCE$ token for the Azure resource that the CNAME record points to.
        /// </summary>
        public const string AZVULNDESCRIPTION = "Your DNS record is pointing to a not used Azure resource $RESOURCE$ please remove the CNAME record pointing to this resource to avoid a bad actor taking over your sub domain.";

        public const string SIMILARDOMAIN = "A domain might be impersonating your domain";

        public const string SIMILARDOMAINDESCRIPTION = "A domain that might be impersonating your domain was found please verify this domain is not being used to impersonate your organization";

        /// <summary>
        /// Outcome messages for domain registration, from here down to DOMAINVALIDATIONFAILED,
        /// cover duplicates, success, records not found, permissions and failures.
        /// </summary>
        public const string ROOTALREADYMONITORED = "This domain is already monitored as a sub domain";

        public const string DOMAINALREADYMONITORED = "This domain is already monitored";

        public const string SUBDOMAINSNOTMONITORED = "Sub domains for this domain are not monitored";

        public const string SUBDOMAINSMONITORED = "This domain is set to monitor all sub domains. Please click the 'Stop Monitoring Sub Domains' button to stop monitoring all the sub domains for this domain";

        public const string DOMAINREGISTERED = "Domain registered successfully";

        public const string DOMAINSREGISTERED = "Domains registered successfully";

        public const string DOMAINSTOPPED = "Domain monitoring stopped successfully";

        public const string DOMAINEDITED = "Domain monitoring edited successfully";

        public const string DOMAINNOTFOUND = "Domain monitoring registration not found";

        public const string NOPERMISION = "You do not have permission to make changes to this domain";

        public const string DOMAINREGISTRATIONFAILED = "Domain registration failed, please try again later";

        public const string DOMAINDELETIONFAILED = "Domain deletion failed, please try again later";

        public const string DOMAINEDITFAILED = "An error occurred while editing the domain, please try again later";

        public const string DOMAINVALIDATIONFAILED = "Domain validation failed, please make sure the domain information is correct";

        /// <summary>
        /// Rejection messages for requests that carry no valid owner or no valid domain.
        /// </summary>
        public const string NOVALIDOWNERS = "No valid owners were found in the request. Please add at least one valid owner";

        public const string NoValidDomains = "No valid domains were found in the request. Please add at least one valid domains";

        /// <summary>
        /// Messages for the ignore-vulnerability action: not found, already ignored, success and
        /// error.
        /// </summary>
        public const string VULNNOTFOUND = "Error the vulnerability was not found";

        public const string VULNALREADYIGNORED = "This vulnerability has already been ignored";

        public const string VULNIGNORED = "Vulnerability ignored successfully";

        public const string ERRORVULNIGNORED = "There was an error ignoring this vulnerability, please try again later";

        /// <summary>
        /// CRL availability, CRL expiry and certificate revocation findings follow as title and
        /// description pairs.
        /// </summary>
        public const string NOCRLFOUND = "The CRL was not accessible when EZMonitor tried downloading it."  ;

        public const string NOCRLFOUNDDESCRIPTION = "EZMonitor was not able to download the CRL, make sure your CRL is available in your network";
        
        public const string EXPIREDCRL = "Current CRL is expired";

        public const string EXPIREDCRLDESCRIPTION = "EZMonitor downloaded an expired CRL, make sure your CRL is updated in all your endpoints.";

        public const string REVOKEDCERT = "This certificate has been revoked";

        public const string REVOKEDCERTDESCRIPTION = "This Certificate has been revoked and will be rejected by clients. Please create a new certificate and install it in this endpoint.";

        public const string SELFSIGNED = "Self Signed Certificate";

        public const string SELFSIGNEDDESCRIPTION = "This Certificate is self signed, please issue a certificate from a trusted authority";

        public const string CAAMISMATCH = "Certificate does not meet CAA policy";
        
        /// <summary>
        /// Uses $Domain$, $Thumbprint$, $SUBJECTName$, $CAName$ and $CAThumbprint$. $Domain$
        /// differs in case from the $DOMAIN$ token in DIFFERENTROOTDESCRIPTION, so one replace call
        /// will not cover both templates.
        /// </summary>
        public const string CAAMISMATCHDESCRIPTION = "The certificate for the domain $Domain$ with thumbprint $Thumbprint$ (subject name: $SUBJECTName$) was issued by $CAName$ with thumbprint $CAThumbprint$ which is not approved by your CAA policy, please verify the certificate was issued by your organization";

        /// <summary>
        /// Certificate-content findings follow, each with a description: a wildcard SAN, a SHA1
        /// signature and a small key.
        /// </summary>
        public const string WILDCARD = "Certificate contains wild-card Subject Alternate Name";

        public const string WILDCARDDESCRIPTION = "This Certificate contains a wild card subject alternate name. This type of subject alternate name can cause an outage since there is not record of where this certificate is being used. Please change this certificate to one containing the specific domains. ";

        public const string SHA1VULN = "SHA1 Certificate";

        public const string SHA1VULNDESCRIPTION = "This certificate uses SHA1 hashing algorithm. This algorithm is no longer secure, please replace this certificate with a certificate using a stronger hashing algorithm.";

        public const string SMALLRSA = "Weak Cryptographic Key";

        public const string SMALLRSADESCRIPTION = "This certificate uses a weak cryptographic algorithm. please replace this certificate with a certificate using a stronger cryptographic key.";

        /// <summary>
        /// Unlike its neighbours, this is a single identifier-like token with no spaces.
        /// </summary>
        public const string SIEMALERT = "EZMonitor_Alerts";

        public const string HTTPSONLY = "HTTPS Is Not Enforced";

        public const string HTTPSONLYDESCRIPTION = "HTTPS is not enforced on this site. Please add the Strict-Transport-Security header to enforce HTTPS on your site";

        public const string NOCAA = "No CAA Records Found For Domain";

        public const string NOCAADESCRIPTION = "This domain does not contain a DNS entry for CAA. This allows any attacker to create a certificate from any certificate authority. It is strongly recommended that you add a CAA record limiting the Certificate Authorities that can issue certificates for this domain.";

        public const string WILDCARDCAA = "CAA Record Contains Wildcard Permission";

        /// <summary>
        /// Contains a $CANAME$ token written all in upper case, unlike $CAName$ in
        /// CAAMISMATCHDESCRIPTION.
        /// </summary>
        public const string WILDCARDCAADESCRIPTION = "$CANAME$ has permission to issue wildcard certificates. Wildcard certificates are against our recommendation since they are a big contributor to SSL related outages";

        public const string NOCONTACTCAA = "No CAA Contact Found";

        public const string NOCONTACTCAADESCRIPTION = "Your CAA DNS entry does not contain a contact entry. A contact entry is used to contact your organization if someone else tries to issue a certificate  on your behalf.";

        /// <summary>
        /// Short action labels. ENDPOINT and SIEMPREFIX sit among them: a lowercase word, and a
        /// prefix ending in a hyphen for building longer strings.
        /// </summary>
        public const string CREATE = "Create";

        public const string REMOVE = "Remove";

        public const string ADD = "Add";

        public const string STOP = "Stop";

        public const string EDIT = "Edit";

        public const string ENDPOINT = "endpoint";

        public const string SIEMPREFIX = "SIEMKey-";

        public const string CANCEL = "Cancel";

        public const string AUTOMATIONACCOUNT = "Automation Account";

        public const string TRIALSUB = "Free Trial";

        /// <summary>
        /// TLS version display names, which do not appear in any of the lists below.
        /// </summary>
        public const string TLS10 = "TLS 1.0";

        public const string TLS11 = "TLS 1.1";

        public const string TLS12 = "TLS 1.2";

        public const string TLS13 = "TLS 1.3";

        /// <summary>
        /// Protocol names gathered into AllowedProtocols; RDP and SQL appear there in the reverse
        /// of their declaration order.
        /// </summary>
        public const string HTTPS = "HTTPS";

        public const string SMTP = "SMTP";

        public const string POP3 = "POP3";

        public const string NNTP = "NNTP";

        public const string LDAPS = "LDAPS";

        public const string FTPS = "FTPS";

        public const string Telnet = "Telnet";

        public const string IMAPS = "IMAPS";

        public const string MySQL = "MySQL";

        public const string PostgreSQL = "PostgreSQL";

        public const string Syslog = "Syslog";

        public const string OracleDB = "OracleDB";

        public const string IRC = "IRC";

        public const string MQTT = "MQTT";

        public const string Elasticsearch = "Elasticsearch";

        public const string RDP = "RDP";

        public const string SQL = "SQL";

        public const string MongoDB = "MongoDB";

        /// <summary>
        /// Key type labels collected in AllowedKeyTypes, each pairing an algorithm name with a key
        /// size or curve.
        /// </summary>
        public const string RSA1K = "RSA 1024";

        public const string RSA2K = "RSA 2048";

        public const string RSA4K = "RSA 4096";

        public const string ECDSAP256 = "ECDSA P256";

        public const string ECDSAP384 = "ECDSA P384";

        /// <summary>
        /// Category names for internal certificate searches, collected in
        /// AllowedInternalCertSearches.
        /// </summary>
        public const string KeyType = "Key Type";

        public const string ByCA = "CA";

        public const string Protocol = "Protocol";

        public const string Template = "Template";

        /// <summary>
        /// These lists are static readonly rather than const, so the list reference is fixed but
        /// any caller can still change the contents through Add or Remove.
        /// </summary>
        public static readonly List<string> AllowedInternalCertSearches = new List<string>() {KeyType,ByCA,Protocol,Template };

        /// <summary>
        /// Holds five entries in the order RSA 1024, RSA 2048, RSA 4096, ECDSA P256, ECDSA P384,
        /// and a Contains lookup against it is exact and case-sensitive.
        /// </summary>
        public static readonly List<string> AllowedKeyTypes = new List<string>() {RSA1K,RSA2K,RSA4K,ECDSAP256,ECDSAP384 };

        /// <summary>
        /// Holds eighteen protocol names; the TLS versions and the action labels are not members.
        /// </summary>
        public static readonly List<string> AllowedProtocols = new List<string>() { HTTPS,SMTP,POP3,NNTP,LDAPS,FTPS,Telnet,IMAPS,MySQL,PostgreSQL,Syslog,OracleDB,IRC,MQTT,Elasticsearch,SQL,RDP,MongoDB };


    }


}
