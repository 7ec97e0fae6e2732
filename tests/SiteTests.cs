using System.Net;
using Xunit;

namespace Tests
{
    public class SiteTests : IClassFixture<Site>
    {
        readonly Site site;
        public SiteTests(Site site) { this.site = site; }

        [Fact]
        public void SetupShowsSerialForm()
        {
            var page = site.Get("Setup.aspx");
            Assert.Equal(HttpStatusCode.OK, page.Status);
            Assert.Contains("name=\"TbSn\"", page.Html);
        }
    }
}
