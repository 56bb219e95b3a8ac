using CTMon.Shared.Models;
using CTMon.Shared.Services;
using Xunit;

namespace CTMon.Shared.Tests
{
    public class ValidationTests
    {
        [Fact]
        public void DomainLookupIsValidatedAndCleaned()
        {
            var request = new DomainRequestModel { Domain = "  HTTPS://Www.Example.com/path " };

            var result = CTValidationService.ValidateDomainReq(request);

            Assert.True(result.Success);
            Assert.Equal("www.example.com", request.Domain);
            Assert.Equal("Error: Invalid domain", CTValidationService.ValidateDomainReq(new DomainRequestModel { Domain = "localhost" }).Message);
        }
    }
}
