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

        [System.Text.Json.Serialization.JsonPropertyName("MonitoredDomains")]
        public List<MonitoredDomainDetailsModel> MonitoredDomains { get; set; } = new List<MonitoredDomainDetailsModel>();

        [System.Text.Json.Serialization.JsonPropertyName("EndpointScans")]
        public List<DBEndpointInformation> EndpointScans { get; set; } = new List<DBEndpointInformation>();
    }
}
