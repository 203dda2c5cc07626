using Xunit;

namespace ZenreNor.Tests.Balance
{
    [Collection(AppFixture.Collection)]
    public class BalanceTests
    {
        private readonly AppFixture _app;

        public BalanceTests(AppFixture app) => _app = app;

        [Fact]
        public void PatientMenuShowsTheCurrentFluidBalanceWithItsInAndOut()
        {
            _app.SelectPatient("1000001");
            string menu = _app.Do("5", "wait 10 | 1000,5 ml");
            string screen = _app.Do("Fluid balance | 1000,5 ml", "wait 10 Total");
            _app.Home();

            Assert.Contains("Fluid balance | 1000,5 ml", menu);
            Assert.Contains("Total\n      1000,5\n          In\n          1500,5\n          Out\n          500", screen);
        }
    }
}
