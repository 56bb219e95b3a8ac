/*
 * Holds a fixed, shared list of three SIEM type strings.
 */
namespace SSHManWeb.Shared.Models
{
    public static class AppConstants
    {
        public static readonly List<string> SIEMTYPESEZMon = new List<string>() { "Sentinel", "Splunk Cloud", "Webhook" };
    }
}
