/*
 * Groups a titled list of stored vulnerabilities for display.
 */
using System.Collections.Generic;

namespace CTMon.Shared.Models
{
    public class VulnDetailsViewModel
    {
        public VulnDetailsViewModel() { }

        /// <summary>
        /// Adds the given items to the already-created list; a null vulns throws
        /// ArgumentNullException.
        /// </summary>
        public VulnDetailsViewModel(string title, List<DBVulnerabilityModel> vulns)
        {
            Title = title;
            Vulnerabilities.AddRange(vulns);
        }

        public List<DBVulnerabilityModel> Vulnerabilities { get; set; } = new();

        public string Title { get; set; } = string.Empty;
    }
}
