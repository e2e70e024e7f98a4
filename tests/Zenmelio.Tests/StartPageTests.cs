/*
 * Checks two start-page actions of a signed-out app. The web-link button asks for confirmation and
 * opens the browser only when Open is chosen, which the test sees through the browser's recorded
 * openings. The interest form is filled with every field but the surname, submitted and refused
 * with that field flagged, then completed and accepted. The form recorded by app.Store is then
 * read as JSON to check the values sent.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xunit;
using Zenmelio.Localization;
using Zenmelio.ViewModels.Pages;
using Zenmelio.Views.Controls;
using Zenmelio.Views.Pages;

namespace Zenmelio.Tests
{
    public class StartPageTests
    {
        [Fact]
        public async Task AWebLinkOpensOnlyOnceConfirmed()
        {
            await using var app = await AppSession.Start();
            // Openings are counted first, so the test can show that a cancel adds none.
            var opened = Xamarin.Essentials.Browser.Opened.Count;

            await app.TapButton(Strings.GYMS.Upper);
            Assert.Equal(Strings.OPEN_WEB_LINK_VERIFICATION._, app.Alert.Title);
            await app.Answer(Strings.CANCEL._);
            Assert.Equal(opened, Xamarin.Essentials.Browser.Opened.Count);

            await app.TapButton(Strings.GYMS.Upper);
            await app.Answer(Strings.OPEN._);
            // After Open, the latest recorded opening is the expected address.
            Assert.Equal(new Uri("https://fitclub.example/clubs/"), Xamarin.Essentials.Browser.Opened.Last());
        }

        [Fact]
        public async Task TheInterestFormIsSentOnlyWithEveryRequiredField()
        {
            await using var app = await AppSession.Start();
            await app.TapButton(Strings.INTEREST.Upper);
            Assert.IsType<FormPage>(app.Page);

            // A local helper that finds an entry by its placeholder; it searches again on each
            // call, so it always gets the control currently shown.
            ExtendedEntry Field(string placeholder) => app.Find<ExtendedEntry>(e => e.Placeholder == placeholder);
            await app.Do(() =>
            {
                // The asserts below expect gym index 1 to be sent as GymId 2, and gender index 0
                // as Gender 1.
                app.Find<ExtendedPicker>(p => p.Title == Strings.GYM._).SelectedIndex = 1;
                Field(Strings.NAME._).Text = "Giannis";
                Field(Strings.FATHERNAME._).Text = "Petros";
                Field(Strings.PROFESSION._).Text = "Teacher";
                Field(Strings.REGION._).Text = "Marousi";
                app.Find<ExtendedDatePicker>().Date = new DateTime(1990, 5, 1);
                app.Find<ExtendedPicker>(p => p.Title == Strings.GENDER._).SelectedIndex = 0;
                Field(Strings.MOBILE_PHONE._).Text = "6912345678";
                Field(Strings.EMAIL._).Text = "Giannis@example.org";
                app.Find<CheckBox>().IsChecked = true;
            });

            // The surname is missing: the form is not sent and that field is flagged.
            await app.TapButton(Strings.SUBMIT.Upper);
            Assert.Equal(Strings.FILL_ALL_REQUIRED_FIELDS_MESSAGE._, app.Alert.Message);
            await app.Answer("OK");
            Assert.Empty(app.Store.Forms);
            // Only the missing field is flagged; a filled field stays clear.
            Assert.True(Field(Strings.SURNAME._).IsError);
            Assert.False(Field(Strings.NAME._).IsError);

            await app.Do(() => Field(Strings.SURNAME._).Text = "Papadopoulos");
            // Typing into the flagged field clears its error before the next submit.
            Assert.False(Field(Strings.SURNAME._).IsError);
            await app.TapButton(Strings.SUBMIT.Upper);

            Assert.Equal(Strings.SUCCESS_SUMBITION_MESSAGE._, app.Alert.Message);
            await app.Answer("OK");
            Assert.IsType<StartPage>(app.Page);
            var form = Assert.Single(app.Store.Forms);
            Assert.Equal(2, form.GetProperty("GymId").GetInt32());
            // The surname was typed in mixed case and is sent in upper case.
            Assert.Equal("PAPADOPOULOS", form.GetProperty("Surname").GetString());
            // The e-mail keeps its case; the other fields are upper case without accents.
            Assert.Equal("Giannis@example.org", form.GetProperty("Email").GetString());
            Assert.Equal(1, form.GetProperty("Gender").GetInt32());
        }
    }
}
