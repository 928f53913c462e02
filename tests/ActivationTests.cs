/*
 * Tests the activation client model, and once its form, with the easy reader's registration and
 * licence types. Every model is built on a request file and a licence file under _Dir, so a model
 * made later in the same test loads what an earlier one saved. Licences are made in-process from
 * the request's ids and signed with either the base key or a foreign key. The tests then check the
 * model's validity, status and saved file.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;
using Dradatia.Activation.Base;
using Dradatia.Activation.Client;
using Dradatia.MBusParser.Engine.Extensions.String;
using Xunit;
using Model = Dradatia.Activation.Client.ActivationClientModel<Dradatia.Activation.Base.RegistrationDataEasyreader, Dradatia.Activation.Base.LicenseDataEasyreader>;

namespace Dradatia.Tests
{
    public class ActivationTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own folder path.
        /// </summary>
        private readonly string _Dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        // full paths, as the easy reader hands them in
        private Model NewModel() => new Model(Path.Combine(_Dir, "Activation.rq"), Path.Combine(_Dir, "AMBILLeasyreader.lic"), new ActivationClientViewTexts { ApplicationName = "AMBILL easy reader" }, null, "0");

        private static void Fill(RegistrationDataEasyreader r, string email)
        {
            r.CompanyName = "ACME AG"; r.FirstName = "Anna"; r.LastName = "Muster"; r.Address1 = "Hauptstrasse 1"; r.PostalCode = "8000";
            r.Location = "Zuerich"; r.Country = "Schweiz"; r.TelefonNumber = "+41 44 000 00 00"; r.Email = email;
        }

        // what a licence issuer makes from the request, signed with myKey
        private static string Licence(Model m, string myKey)
        {
            // The ids are copied from the request so the licence belongs to this client. The
            // licence grants 50 meters until a year from now, in UTC.
            var d = new ActivationData<RegistrationDataEasyreader, LicenseDataEasyreader> { ApplicationId = m.Data.ApplicationId, HardwareId = m.Data.HardwareId, ClientId = m.Data.ClientId };
            d.LicenseData.LicensedMaxMeters = 50;
            d.LicenseData.LicensedExpirationDate = DateTime.UtcNow.AddYears(1);
            // Signing runs before the License is built from d, so the returned text carries the
            // signature.
            new LicenseControl<RegistrationDataEasyreader, LicenseDataEasyreader>(d).Sign(myKey);
            return new License<RegistrationDataEasyreader, LicenseDataEasyreader>(d).ToString();
        }

        [Fact]
        public void StartShowsProductMissingFieldsNotLicensedAndRequestButtonsOff()
        {
            Model m = NewModel();
            using (var form = new ActivationClientForm())
            {
                // Binding fills the form. The last two lines show that text typed into the form
                // also reaches the registration data.
                form.SetModel(m);
                Assert.Equal("AMBILL easy reader", form.Controls.Find("lblApplicationName", true)[0].Text);
                Assert.Contains("- CompanyName fehlt.", form.Controls.Find("txtRequest", true)[0].Text);
                Assert.StartsWith("Not licensed", form.Controls.Find("lblStatus", true)[0].Text);
                Assert.False(form.Controls.Find("btnRequestFile", true)[0].Enabled);
                form.Controls.Find("txtCompanyName", true)[0].Text = "ACME AG";
                Assert.Equal("ACME AG", m.Data.RegistrationData.CompanyName);
            }
        }

        [Fact]
        public void FilledInRegistrationMakesAValidRequestWrittenToTheFile()
        {
            Model m = NewModel();
            // An email without a domain makes the request invalid, and the info names that value.
            Fill(m.Data.RegistrationData, "anna@");
            Assert.Contains("Email ungültig (anna@)", m.Request.ValidityInfo);
            Assert.False(m.Request.Validity);

            m.Data.RegistrationData.Email = "anna@example.org";

            Assert.True(m.Request.Validity);
            // The hardware id is eight upper-case hex digits, not all zero, and a second model on
            // the same machine computes the same id.
            Assert.Matches("^[0-9A-F]{8}$", m.Data.HardwareId);
            Assert.NotEqual("00000000", m.Data.HardwareId);
            Assert.Equal(m.Data.HardwareId, NewModel().Data.HardwareId);
            // The request uses CRLF breaks, and the client id joins the company and the full name
            // with a dash.
            Assert.Contains("SoftwareId:   0\r\nHardwareId:   " + m.Data.HardwareId + "\r\nClientId:     ACME AG - Anna Muster\r\n", m.Request.StringRepresentation);
            string path = m.GenerateRequestFile();
            Assert.Equal(Path.Combine(_Dir, "Activation.rq"), path);
            Assert.Equal(m.Request.StringRepresentation, File.ReadAllText(path));
        }

        [Fact]
        public void RequestByMailPutsTheRequestOnTheClipboardAndInTheFile()
        {
            Model m = NewModel();
            Fill(m.Data.RegistrationData, "anna@example.org");

            // Sending by mail marks the request as sent and puts the same text on the clipboard
            // and in the request file.
            m.SendRequestWithMailTo();

            Assert.True(m.RequestSent);
            Assert.Equal(m.Request.StringRepresentation, Clipboard.GetText());
            Assert.Equal(m.Request.StringRepresentation, File.ReadAllText(Path.Combine(_Dir, "Activation.rq")));
        }

        [Fact]
        public void LicenceSignedInProcessWithTheBaseKeyLicensesAndIsSaved()
        {
            Model m = NewModel();
            Fill(m.Data.RegistrationData, "anna@example.org");

            // Assigning the string parses and checks it. A licence signed with the base key pair
            // activates the model and is saved, and a new model reads it back as valid.
            m.License.StringRepresentation = Licence(m, Crypto.Rsa.ToXmlString(true));

            Assert.True(m.LicenseValid);
            Assert.Equal(Model.enuActivationStatus.Activated, m.ActivationStatus);
            Assert.Equal(m.License.ToString(), File.ReadAllText(Path.Combine(_Dir, "AMBILLeasyreader.lic")));
            Model next = NewModel();
            Assert.True(next.LicenseValid);
            Assert.Equal(50, next.Data.LicenseData.LicensedMaxMeters);
        }

        [Fact]
        public void GarbageOrALicenceOfAnotherKeyStaysUnlicensedAlsoAtTheNextStart()
        {
            Model m = NewModel();
            Fill(m.Data.RegistrationData, "anna@example.org");

            m.License.StringRepresentation = "garbage";
            Assert.False(m.LicenseValid);
            Assert.StartsWith("License could not be extracted from string.", m.License.ValidityInfo);

            // A licence signed with a new 512-bit key fails validation, yet its data still reach
            // the model.
            string other = Licence(m, new RSACryptoServiceProvider(512).ToXmlString(true));
            m.License.StringRepresentation = other;
            Assert.False(m.LicenseValid);
            Assert.Equal(50, m.Data.LicenseData.LicensedMaxMeters);

            // File.WriteAllText does not create folders. A foreign licence on disk must also be
            // rejected when a model loads it.
            Directory.CreateDirectory(_Dir);
            File.WriteAllText(Path.Combine(_Dir, "AMBILLeasyreader.lic"), other);
            Assert.False(NewModel().LicenseValid);
        }

        [Fact]
        public void RegistrationListsWhatIsMissingNamesAnInvalidEmailAndFollowsTheClientId()
        {
            var r = new RegistrationDataEasyreader();
            Assert.Contains("- Email fehlt.", r.ValidityInfo);

            Fill(r, "anna@");
            Assert.Equal("ACME AG - Anna Muster", r.ClientId);
            // With only the email wrong, the info is that single tab-indented line.
            Assert.Equal("\t- Email ungültig (anna@)." + Environment.NewLine, r.ValidityInfo);
            Assert.False(r.Validity);

            r.FirstName = "Ann";
            Assert.Equal("ACME AG - Ann Muster", r.ClientId);
            r.Email = "anna@example.org";
            Assert.True(r.Validity);
            Assert.Equal("", r.ValidityInfo);
        }

        [Fact]
        public void LineEveryBreaksWithCrLfAndNoTrailingBreak()
        {
            // Splits into chunks of three: "abcdefgh" gives abc, def and gh joined by CRLF. An
            // exact multiple ends without a break.
            Assert.Equal("abc\r\ndef\r\ngh", "abcdefgh".LineEvery(3));
            Assert.Equal("abc\r\ndef", "abcdef".LineEvery(3));
        }
    }
}
