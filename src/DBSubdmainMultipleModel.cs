/*
 * Pairs one subdomain record with a list of domain names; both start empty.
 */
namespace CTMon.Shared.Models
{
    public class DBSubdmainMultipleModel
    {
        public DBSubdomainModel LastDomain { get; set; } = new();
        public List<string> Domains { get; set; } = new();
    }
}
