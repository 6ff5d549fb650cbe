/*
 * These xUnit tests drive the add-in the way a user would: through ribbon callbacks, forms
 * answered by the Dialogs helper, and PowerPoint slide actions through interop. Each test follows
 * the same pattern. It opens a fresh presentation through AddIn, registers the form answers, then
 * triggers the ribbon click that shows the form. It then asserts on the add-in's question and
 * result model and on what the ribbon reports. Each test ends by checking that Dialogs.Unexpected
 * is empty, so any form that no answer was registered for makes the test fail.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace TelnoRa.Tests
{
    /// <summary>What a person does from the start command: the ribbon, settings, save and reopen, slides and lists.</summary>
    public class StartTests
    {
        /// <summary>
        /// Adds a multiple-choice question with the given label to the slide. The slide is selected
        /// first so that the ribbon click acts on it. The form answer is registered before
        /// QuestionQCMClick, because that click is what shows the form.
        /// </summary>
        static void Qcm(PowerPoint.Slide slide, string label)
        {
            slide.Select();
            Dialogs.Answer<QuestionQCMForm>(form =>
            {
                Dialogs.Get<ComboBox>(form, "cb_label").Text = label;
                Dialogs.Click(form, "bt_validate");
            });
            AddIn.Ribbon.QuestionQCMClick(AddIn.Control);
        }

        static object Call(string callback)
        {
            // Calls a public Ribbon method by name, passing AddIn.Control as its only argument,
            // just as the ribbon XML would. If no public method has that name, GetMethod returns
            // null and Invoke throws.
            return typeof(Ribbon).GetMethod(callback).Invoke(AddIn.Ribbon, new object[] { AddIn.Control });
        }

        [Fact]
        public void RibbonShowsLabelsAndIconsAndSettingsSwitchTheNextStartToFrench()
        {
            AddIn.NewPresentation();
            // Parses the ribbon XML for a presentation and collects every element, so that each
            // getLabel and getImage callback the XML names can be checked.
            XElement[] controls = XDocument.Parse(AddIn.Ribbon.GetCustomUI("Microsoft.PowerPoint.Presentation")).Descendants().ToArray();
            // Every label callback named in the XML is invoked, and none may return text
            // containing "[[".
            Assert.All(controls.Select(e => (string)e.Attribute("getLabel")).Where(n => n != null), n => Assert.DoesNotContain("[[", (string)Call(n)));
            // Exactly five of the image callbacks named in the XML return a Bitmap.
            Assert.Equal(5, controls.Select(e => (string)e.Attribute("getImage")).Where(n => n != null).Count(n => Call(n) is Bitmap));
            string home = Path.Combine(AddIn.Root, "home");
            Dialogs.Answer<GeneralSettingsForm>(form =>
            {
                // Index 0 of the language list is the one that the assertion below expects to read
                // back as "fr-FR".
                Dialogs.Get<ComboBox>(form, "cb_language").SelectedIndex = 0;
                Dialogs.Get<TextBox>(form, "st_homeDirectory").Text = home;
                Dialogs.Click(form, "bt_validate");
            });

            // This click opens the settings form that the answer above fills in and validates.
            AddIn.Ribbon.SettingsClick(AddIn.Control);

            try
            {
                Assert.Equal("fr-FR", Utilities.GetLanguage());
                Assert.Equal(home, Utilities.GetHomeDirectory());
                // Locale is reloaded so that ribbon labels are read in the newly saved language,
                // giving "Utilisateurs" below.
                Locale.Init();
                Assert.Equal("Utilisateurs", AddIn.Ribbon.UsersLabel(AddIn.Control));
                Assert.IsType<Bitmap>(AddIn.Ribbon.UsersImage(AddIn.Control));
            }
            finally
            {
                // Language and home directory are restored even when an assertion fails, so that
                // later tests start in English with the usual home directory.
                Utilities.SetLanguage("en-US");
                Utilities.SetHomeDirectory(AddIn.Home);
                Locale.Init();
            }
            Assert.Empty(Dialogs.Unexpected);
        }

        [Fact]
        public void QuestionAndResultComeBackAfterSaveCloseAndOpen()
        {
            EzPresentation presentation = AddIn.NewPresentation(2);
            PowerPoint.Slides slides = presentation.Presentation.Slides;
            Qcm(slides[1], "Kept in the file?");
            AddIn.Histogram(slides[2]);
            // The slide's texts and the result label are recorded before saving, to compare them
            // after reopening.
            string[] texts = AddIn.Texts(slides[1]).ToArray();
            string label = presentation.Results[0].GetLabel();
            string file = Path.Combine(AddIn.Home, "kept.ppt");

            presentation.Presentation.SaveAs(file);
            // Closing every open presentation must leave the add-in with no active presentation
            // and must hide the question menu, delete and options controls.
            foreach (PowerPoint.Presentation open in AddIn.Application.Presentations)
            {
                open.Close();
            }
            Assert.Null(AddIn.ThisAddIn.ActiveEzPresentation);
            Assert.False(AddIn.Ribbon.QuestionMenuVisible(AddIn.Control) || AddIn.Ribbon.QuestionDeleteVisible(AddIn.Control) || AddIn.Ribbon.QuestionOptionsVisible(AddIn.Control));
            PowerPoint.Presentation reopened = AddIn.Application.Presentations.Open(file);
            // A slide is selected after opening, and only then is ActiveEzPresentation read.
            reopened.Slides[1].Select();

            EzPresentation loaded = AddIn.ThisAddIn.ActiveEzPresentation;
            // The reopened file gets a new model object, so the question and the result must be
            // rebuilt from the file. The result must also still point to the rebuilt question.
            Assert.NotSame(presentation, loaded);
            Question question = Assert.Single(loaded.Questions);
            Assert.Equal("Kept in the file?", question.Label);
            Assert.Equal(reopened.Slides[1].SlideID, question.SlideId);
            Assert.Equal(texts, AddIn.Texts(reopened.Slides[1]));
            Result result = Assert.Single(loaded.Results);
            Assert.Equal(label, result.GetLabel());
            Assert.Same(question, Assert.Single(result.Questions));
            Assert.Equal(reopened.Slides[2].SlideID, result.SlideId);
            Assert.Empty(Dialogs.Unexpected);
        }

        [Fact]
        public void DuplicatedSlideGetsANewQuestionAndDeletedSlidesDropTheirs()
        {
            EzPresentation presentation = AddIn.NewPresentation(2);
            PowerPoint.Slides slides = presentation.Presentation.Slides;
            Qcm(slides[1], "Copied?");
            AddIn.Histogram(slides[2]);

            // Duplicate copies the question's shapes onto a new slide. Selecting the copy then
            // yields a second question with its own Id, and the copied shape's EZ_ID tag carries
            // that new Id.
            PowerPoint.Slide copy = slides[1].Duplicate();
            copy.Select();

            Assert.Equal(2, presentation.Questions.Count);
            Question original = presentation.Questions[0], copied = presentation.Questions[1];
            Assert.NotEqual(original.Id, copied.Id);
            Assert.Equal(copy.SlideID, copied.SlideId);
            Assert.Equal("Copied?", copied.Label);
            Assert.Contains(copy.Shapes.Cast<PowerPoint.Shape>(), s => s.Tags["EZ_ID"] == copied.Id.ToString());
            Assert.Equal(original.SlideId, slides[1].SlideID);

            // After the copy and the histogram slide are deleted, selecting slide 1 leaves only
            // the original question and no results. The question dropdown then lists one item.
            copy.Delete();
            slides[2].Delete();
            slides[1].Select();

            Assert.Same(original, Assert.Single(presentation.Questions));
            Assert.Empty(presentation.Results);
            Assert.Equal(1, AddIn.Ribbon.QuestionDropdown_GetItemCount(AddIn.Control));
            Assert.Empty(Dialogs.Unexpected);
        }

        [Fact]
        public void QuestionTextEditedOnTheSlideComesBackIntoTheQuestion()
        {
            EzPresentation presentation = AddIn.NewPresentation();
            Qcm(AddIn.Slide, "Typed in the form?");
            Question question = presentation.Questions[0];
            // The question's text box is found by the label that was typed in the form.
            PowerPoint.TextRange text = AddIn.Slide.Shapes.Cast<PowerPoint.Shape>().First(s => s.TextFrame.TextRange.Text == "Typed in the form?").TextFrame.TextRange;

            text.Text = "Typed on the slide?";
            // Editing the text and then selecting it must update both the question's label and the
            // dropdown item.
            text.Select();

            Assert.Equal("Typed on the slide?", question.Label);
            Assert.Equal("Typed on the slide?", AddIn.Ribbon.QuestionDropdown_GetItemLabel(AddIn.Control, 0));
            Assert.Empty(Dialogs.Unexpected);
        }

        [Fact]
        public void DropdownsListQuestionsAndResultsAndGoToTheirSlides()
        {
            EzPresentation presentation = AddIn.NewPresentation(4);
            PowerPoint.Slides slides = presentation.Presentation.Slides;
            Qcm(slides[1], "First?");
            Qcm(slides[3], "Second?");
            AddIn.Histogram(slides[2]);
            AddIn.Histogram(slides[4]);
            slides[1].Select();

            // Dropdown items follow slide order. "First?" on slide 1 comes before "Second?" on
            // slide 3.
            Assert.Equal(new[] { "First?", "Second?" }, Enumerable.Range(0, AddIn.Ribbon.QuestionDropdown_GetItemCount(AddIn.Control))
                .Select(i => AddIn.Ribbon.QuestionDropdown_GetItemLabel(AddIn.Control, i)));
            Assert.Equal(presentation.Results.Select(r => r.GetLabel()), Enumerable.Range(0, AddIn.Ribbon.ResultDropdown_GetItemCount(AddIn.Control))
                .Select(i => AddIn.Ribbon.ResultDropdown_GetItemLabel(AddIn.Control, i)));
            Assert.Equal(2, presentation.Results.Count);

            // Choosing item 1 goes to slide 3, which holds "Second?", and the dropdown then
            // reports item 1 as selected. The result dropdown does the same for slide 4.
            AddIn.Ribbon.QuestionDropdown_SelectionChanged(AddIn.Control, "", 1);
            Assert.Same(slides[3], AddIn.Slide);
            Assert.Equal(1, AddIn.Ribbon.QuestionDropdown_GetSelectedItemIndex(AddIn.Control));
            AddIn.Ribbon.ResultDropdown_SelectionChanged(AddIn.Control, "", 1);
            Assert.Same(slides[4], AddIn.Slide);
            Assert.Equal(1, AddIn.Ribbon.ResultDropdown_GetSelectedItemIndex(AddIn.Control));
            Assert.Empty(Dialogs.Unexpected);
        }
    }
}
