/*
 * Holds a certificate authority's name, a URL and a search value. Only the value constructor
 * lowercases the URL and search value; the property setters store text as given.
 */
using System;

namespace CTMon.Shared.Models
{
    public class CAACAInfo
    {
        public CAACAInfo() { }
        public CAACAInfo(string name, string url,string search)
        {
            Name = name;
            URL = url.ToLower();
            SearchValue = search.ToLower();
        }

        public string Name { get; set; } = null!;
        public string URL { get; set; } = null!;
        public string SearchValue { get; set; } = null!;
    }
}
