/*
 * Groups monitored domain details with endpoint scan records in one JSON object. Both lists
 * default to empty, and the constructor stores the caller's lists by reference.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace CTMon.Shared.Models
{
    public class DashboardModel
    {
        public DashboardModel() { }
        public DashboardModel(List<MonitoredDomainDetailsModel> monitoredDomains,List<DBEndpointInformation> endpointScans)
        {
            MonitoredDomains = monitoredDomains;
            EndpointScans = endpointScans;
        }

        [JsonPropertyName("MonitoredDomains")]
        public List<MonitoredDomainDetailsModel> MonitoredDomains { get; set; } = new List<MonitoredDomainDetailsModel>();

        [JsonPropertyName("EndpointScans")]
        public List<DBEndpointInformation> EndpointScans { get; set; } = new List<DBEndpointInformation>();
    }
}
