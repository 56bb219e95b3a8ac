/*
 * Offers two string format checks. IsGuid accepts any text that Guid.TryParse parses, and
 * IsValidUrl accepts only absolute http or https URIs.
 */
namespace SSHManWeb.Shared.Services
{
    public static class FormatCheckerService
    {
        public static bool IsGuid(string value)
        {
            return Guid.TryParse(value, out _);
        }

        public static bool IsValidUrl(string value)
        {
            return Uri.TryCreate(value, UriKind.Absolute, out var uri) &&
                   (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }
    }
}
