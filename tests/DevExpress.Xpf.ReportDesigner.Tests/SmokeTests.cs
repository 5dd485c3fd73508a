using Xunit;

namespace DevExpress.Xpf.ReportDesigner.Tests {
    public class SmokeTests {
        [Fact]
        public void Builds() { Assert.True(true); }
    }
}
