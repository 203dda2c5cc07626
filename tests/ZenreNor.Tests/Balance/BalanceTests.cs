using Xunit;

namespace ZenreNor.Tests.Balance
{
    [Collection(AppFixture.Collection)]
    public class BalanceTests
    {
        private readonly AppFixture _app;

        public BalanceTests(AppFixture app) => _app = app;

        /// <summary>
        /// The patient's current fluid balance; an input and then an output registered ("+", of one volume and days ago, so that the stock totals and
        /// periods that other tests read stay) count beside the stock items.
        /// </summary>
        [Fact]
        public void PatientMenuShowsTheCurrentFluidBalanceWithItsInAndOut()
        {
            _app.SelectPatient("1000001");
            string menu = _app.Do("5", "wait 10 | 1000,5 ml");
            string screen = _app.Do("Fluid balance | 1000,5 ml", "wait 10 Total");
            string day = AppFixture.Moved("10-12-2026");
            _app.SelectPatient("1000001");
            _app.Do("+", "wait 10 Add input", "Add input", "wait 15 NaCl 0,9%", "NaCl 0,9%", "wait 15 Volume", "9", "wait 10 Intraveneus", "Intraveneus", "wait 10 Volume",
                "type 10 215,5", "type 11 " + day, "type 12 06:00", "Save", "wait 15 Infuuscontrole", "Save", "wait 15 Specialismen", "+", "wait 10 Add output", "Add output",
                "wait 15 Urine", "Urine", "wait 15 Volume", "type 10 215,5", "type 12 " + day, "type 13 06:00", "Save", "wait 15 Draincontrole", "Save", "wait 15 Specialismen");
            _app.SelectPatient("1000001");
            string registered = _app.Do("5", "wait 10 Fluid balance", "Fluid balance | 1000,5 ml", "wait 10 Total");
            _app.Home();

            Assert.Contains("Fluid balance | 1000,5 ml", menu);
            Assert.Contains("Total\n      1000,5\n          In\n          1500,5\n          Out\n          500", screen);
            Assert.Contains("Total\n      1000,5\n          In\n          1716\n          Out\n          715,5", registered);
        }
    }
}
