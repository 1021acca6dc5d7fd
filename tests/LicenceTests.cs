using System.ComponentModel;
using Xunit;

namespace IxraRa.SyneLio.Tests
{
    /// <summary>
    /// The licence check stays in force: without a key a component's public methods refuse, and a
    /// key saved in the licence context reaches the component but is refused on use.
    /// </summary>
    public class LicenceTests
    {
        [Fact]
        public void PublicMethodRefusesWithoutKey()
        {
            var validator = new Cardvalidator();
            validator.CardNumber = "4111111111111111";

            var ex = Assert.Throws<calvirix.ru>(() => validator.ValidateCard());
            Assert.Equal(calvirix.nt.LicenseError, ex.u());
        }

        [Fact]
        public void SavedKeyReachesComponentAndIsRefused()
        {
            var record = new Fdmsrcdetailrecord();
            var context = new calvirix.nb();
            context.SetSavedLicenseKey(typeof(Fdmsrcdetailrecord), "SAVED-KEY");

            License licence = new FdmsrcdetailrecordExtraValues().GetLicense(context, typeof(Fdmsrcdetailrecord), record, false);

            Assert.Equal("SAVED-KEY", licence.LicenseKey);
            Assert.Equal("SAVED-KEY", record.RuntimeLicense);
            var ex = Assert.Throws<calvirix.ru>(() => record.GetDetailAggregate());
            Assert.Equal(calvirix.nt.LicenseError, ex.u());
        }

        [Fact]
        public void NoSavedKeyAndNoDevelopmentLicenceGivesEmptyLicence()
        {
            var record = new Fdmsrcdetailrecord();
            var context = new calvirix.nb();

            License licence = new FdmsrcdetailrecordExtraValues().GetLicense(context, typeof(Fdmsrcdetailrecord), record, false);

            Assert.NotNull(licence);
            Assert.Null(licence.LicenseKey);
            Assert.Null(context.GetSavedLicenseKey(typeof(Fdmsrcdetailrecord), null));
            Assert.Throws<calvirix.ru>(() => record.GetDetailAggregate());
        }

        [Fact]
        public void KeyGivenToConstructorIsRefused()
        {
            var ex = Assert.Throws<calvirix.ru>(() => new Cardvalidator("ANY-KEY"));
            Assert.Equal(calvirix.nt.LicenseError, ex.u());
        }
    }
}
