/*
 * Checks how questions are created, edited and deleted through the ribbon and its forms: the type
 * buttons, the type picker, wizard mode that reuses a slide's title and bulleted list, reopening a
 * question's form to edit or cancel, options applied to all questions, and scoring rules. Each
 * form's handler is registered with Dialogs.Answer before the ribbon call that opens it, and
 * nested forms are registered inside the handler of the form that opens them. Results are read
 * back from the slides through AddIn.Texts and the EZ_TYPE tags on shapes, and from the ribbon's
 * dropdown. Slides are 1-based and questions 0-based, so question i sits on slide i + 1.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Office.Core;
using Xunit;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace TelnoRa.Tests
{
    public class QuestionTests
    {
        static string SlideText(PowerPoint.Slide slide)
        {
            // Joins the shape texts with "\r", PowerPoint's paragraph break, so the text reads
            // "title\r..." when the question text is the first shape.
            return string.Join("\r", AddIn.Texts(slide));
        }

        static int Count(PowerPoint.Slide slide, string ezType)
        {
            // Counts the shapes on the slide whose EZ_TYPE tag equals the given type.
            return slide.Shapes.Cast<PowerPoint.Shape>().Count(s => s.Tags["EZ_TYPE"] == ezType);
        }

        /// <summary>Types the question text into a question form and validates it.</summary>
        static Action<Form> Label(string text)
        {
            // Returned as a handler, so it can be passed to Dialogs.Answer or called inside
            // another handler.
            return form =>
            {
                Dialogs.Get<ComboBox>(form, "cb_label").Text = text;
                Dialogs.Click(form, "bt_validate");
            };
        }

        /// <summary>Double-clicks a row of the form's answer list and types that answer's text in the answer form.</summary>
        static void EditAnswer<T>(Form form, int row, string text) where T : Form
        {
            // The answer form's handler is registered before the double-click that opens it.
            Dialogs.Answer<T>(answer =>
            {
                Dialogs.Get<ComboBox>(answer, "cb_answer").Text = text;
                Dialogs.Click(answer, "bt_validate");
            });
            ListView list = Dialogs.Get<ListView>(form, "lv_answers");
            list.Items[row].Selected = true;
            // OnDoubleClick is protected, so it is called through reflection to raise DoubleClick
            // on the list as a user would; the selected row decides which answer is edited.
            typeof(System.Windows.Forms.Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// The Question button, then a type in the picker and that type's form. True when the
        /// picker showed all its type buttons.
        /// </summary>
        static bool Picker<T>(string button, Action<T> fill, bool wizard = false) where T : Form
        {
            bool shown = false;
            Dialogs.Answer<QuestionTypeForm>(form =>
            {
                // True only when every button lies fully inside the client area, so none is cut
                // off.
                shown = form.Controls.OfType<Button>().All(b => form.ClientRectangle.Contains(b.Bounds));
                // The wizard box is set before the type button closes the picker.
                Dialogs.Get<CheckBox>(form, "ch_wizardMode").Checked = wizard;
                Dialogs.Click(form, button);
            });
            // The type form opens after the picker, so both handlers are registered before
            // QuestionClick.
            Dialogs.Answer<T>(fill);
            AddIn.Ribbon.QuestionClick(AddIn.Control);
            return shown;
        }

        /// <summary>A bulleted list typed on the slide by hand.</summary>
        static PowerPoint.Shape List(PowerPoint.Slide slide, string text, float top)
        {
            // Left 36, the given top, width 648 and height 60, in points.
            PowerPoint.Shape shape = slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, 36, top, 648, 60);
            shape.TextFrame.TextRange.Text = text;
            // Unnumbered bullets make the text a bulleted list, as a person would type it.
            shape.TextFrame.TextRange.ParagraphFormat.Bullet.Type = PowerPoint.PpBulletType.ppBulletUnnumbered;
            return shape;
        }

        static PowerPoint.Shape TitleAndList(PowerPoint.Slide slide, string title, string list)
        {
            slide.Shapes.AddTitle().TextFrame.TextRange.Text = title;
            // The list goes at top 130, under the title.
            return List(slide, list, 130);
        }

        /// <summary>
        /// Question i is on slide i + 1: its text, its first answer with its prefix, a counter and
        /// a timer are on the slide, and it is in the ribbon's question list.
        /// </summary>
        static void AssertShown(EzPresentation presentation, params string[] labels)
        {
            // The ribbon's question dropdown must hold one item per label.
            Assert.Equal(labels.Length, AddIn.Ribbon.QuestionDropdown_GetItemCount(AddIn.Control));
            for (int i = 0; i < labels.Length; i++)
            {
                Question question = presentation.Questions[i];
                PowerPoint.Slide slide = presentation.Presentation.Slides[i + 1];
                string text = SlideText(slide);
                // The label followed by a paragraph break, so the question text comes first on the
                // slide.
                Assert.StartsWith(labels[i] + "\r", text);
                // Questions without answers skip this check; otherwise prefix 1, a space and the
                // first answer's label must appear, e.g. "1) Apple". The slide text is shown on
                // failure.
                Assert.True(!question.HasAnswers() || text.Contains(question.GetPrefix(1) + " " + question.Answers()[0].Label), text);
                Assert.Equal(1, Count(slide, "COUNTER"));
                Assert.Equal(1, Count(slide, "TIMER"));
                Assert.Equal(labels[i], AddIn.Ribbon.QuestionDropdown_GetItemLabel(AddIn.Control, i));
            }
        }

        /// <summary>
        /// A value question without a correct answer gives no points for its stored one, and a
        /// guess-the-delay answer outside its window is neither scored nor good.
        /// </summary>
        [Fact]
        public void AnswersScoreAndCountAsGoodOnlyByTheQuestionsRule()
        {
            AddIn.NewPresentation();
            // With no correct answer, the typed "5" scores 0.
            QuestionValue value = new QuestionValue { HasCorrectAnswer = false };
            UserAnswer typed = new UserAnswer();
            typed.SetData("5");
            Assert.Equal(0, value.Score(typed));

            // A guess-the-delay QCM answered at 1000 ms scores 0 and is not good.
            QuestionQCM guess = new QuestionQCM { GuessDelay = true };
            UserAnswer early = new UserAnswer { ResponseTime = 1000 };
            early.SetData("1");
            Assert.Equal(0, guess.Score(early));
            Assert.False(guess.IsGoodAnswer(early));
        }

        [Fact]
        public void TypeButtonsWriteTheirQuestionsOnTheSlide()
        {
            EzPresentation presentation = AddIn.NewPresentation(6);
            // Listed in the order of the expected types checked below.
            Action<IRibbonControl>[] buttons = { AddIn.Ribbon.QuestionQCMClick, AddIn.Ribbon.QuestionSortedQCMClick, AddIn.Ribbon.QuestionRankClick,
                AddIn.Ribbon.QuestionValueClick, AddIn.Ribbon.QuestionGradeClick, AddIn.Ribbon.QuestionAssemblyClick };
            for (int i = 0; i < buttons.Length; i++)
            {
                // Selecting slide i + 1 places question i there.
                presentation.Presentation.Slides[i + 1].Select();
                // Answer<Form> matches whichever question form the button opens.
                Dialogs.Answer<Form>(Label("Question " + i));
                buttons[i](AddIn.Control);
            }

            Assert.Equal("QCM SORTEDQCM RANK VALUE GRADE ASSEMBLY", string.Join(" ", presentation.Questions.Select(q => q.Type)));
            AssertShown(presentation, Enumerable.Range(0, 6).Select(i => "Question " + i).ToArray());
            Assert.Empty(Dialogs.Unexpected);
        }

        [Fact]
        public void PickerCreatesEachOfTheSevenTypes()
        {
            EzPresentation presentation = AddIn.NewPresentation(7);
            PowerPoint.Slides slides = presentation.Presentation.Slides;

            // Only the first picker's return value is checked.
            Assert.True(Picker<QuestionQCMForm>("bt_questionQCM", form => { EditAnswer<AnswerQCMForm>(form, 0, "Red"); Label("Colour?")(form); }));
            slides[2].Select();
            Picker<QuestionSortedQCMForm>("bt_questionSortedQCM", form => { EditAnswer<AnswerSortedQCMForm>(form, 0, "Spring"); Label("Seasons?")(form); });
            slides[3].Select();
            Picker<QuestionRankForm>("bt_questionRank", form => { EditAnswer<AnswerRankForm>(form, 0, "Paris"); Label("Cities?")(form); });
            slides[4].Select();
            Picker<QuestionValueForm>("bt_questionValue", Label("How many?"));
            slides[5].Select();
            Picker<QuestionGradeForm>("bt_questionGrade", Label("Grade it?"));
            slides[6].Select();
            Picker<QuestionAssemblyForm>("bt_questionAssembly", Label("Motion?"));
            slides[7].Select();
            Picker<QuestionBetForm>("bt_questionBet", form =>
            {
                // Index 0 bets on the first question, the QCM, as checked below.
                Dialogs.Get<ComboBox>(form, "cb_questionToBetOn").SelectedIndex = 0;
                Label("Bet?")(form);
            });

            Assert.Equal("QCM SORTEDQCM RANK VALUE GRADE ASSEMBLY BET", string.Join(" ", presentation.Questions.Select(q => q.Type)));
            Assert.Equal(new[] { "Red", "Spring", "Paris" }, presentation.Questions.Take(3).Select(q => q.Answers()[0].Label));
            Assert.Equal(presentation.Questions[0].Id, ((QuestionBet)presentation.Questions[6]).QuestionIdToBetOn);
            AssertShown(presentation, "Colour?", "Seasons?", "Cities?", "How many?", "Grade it?", "Motion?", "Bet?");
            Assert.Empty(Dialogs.Unexpected);
        }

        [Fact]
        public void WizardWritesIntoTheSlidesOwnTitleAndList()
        {
            EzPresentation presentation = AddIn.NewPresentation(3);
            PowerPoint.Slides slides = presentation.Presentation.Slides;
            // The list shape is kept to check the question's tag on it.
            PowerPoint.Shape list = TitleAndList(slides[1], "Which fruit?", "Apple\rPear\rPlum");
            TitleAndList(slides[2], "Which city?", "Paris\rRome\rOslo");
            // Wizard mode is switched on from the ribbon; the second question uses the picker's
            // own box instead.
            AddIn.Ribbon.QuestionWizardChecked(AddIn.Control, true);
            Assert.True(AddIn.Ribbon.QuestionWizardIsEnabled(AddIn.Control));
            string[] offered = null;
            Dialogs.Answer<QuestionQCMForm>(form =>
            {
                // The label choices offered: the slide title, then each line of the list.
                offered = Dialogs.Get<ComboBox>(form, "cb_label").Items.Cast<string>().ToArray();
                Dialogs.Click(form, "bt_validate");
            });

            AddIn.Ribbon.QuestionQCMClick(AddIn.Control);
            AddIn.Ribbon.QuestionWizardChecked(AddIn.Control, false);
            slides[2].Select();
            Picker<QuestionRankForm>("bt_questionRank", form => Dialogs.Click(form, "bt_validate"), true);

            Assert.Equal(new[] { "Which fruit?", "Apple", "Pear", "Plum" }, offered);
            Assert.Equal("Which fruit? Which city?", string.Join(" ", presentation.Questions.Select(q => q.Label)));
            // The wizard numbers the slide's own list in place, "1) Apple" and so on, followed by
            // the text "0".
            Assert.Equal(new[] { "Which fruit?", "1) Apple\r2) Pear\r3) Plum", "0" }, AddIn.Texts(slides[1]).Take(3));
            Assert.Equal(new[] { "Which city?", "1) Paris\r2) Rome\r3) Oslo", "0" }, AddIn.Texts(slides[2]).Take(3));
            // The wizard writes into the existing title and list, leaving slide 1 with four
            // shapes.
            Assert.Equal(4, slides[1].Shapes.Count);
            // The list shape is tagged with the question's Id.
            Assert.Equal(presentation.Questions[0].Id.ToString(), list.Tags["EZ_ID"]);
            slides[3].Select();
            // Slide 3 has no title or list, so wizard mode is not enabled there and the picker's
            // wizard box is disabled.
            Assert.False(AddIn.Ribbon.QuestionWizardIsEnabled(AddIn.Control));
            bool wizardBox = true;
            Dialogs.Answer<QuestionTypeForm>(form =>
            {
                wizardBox = Dialogs.Get<CheckBox>(form, "ch_wizardMode").Enabled;
                // Cancelling the picker creates nothing, so slide 3 keeps no shapes.
                form.DialogResult = DialogResult.Cancel;
            });
            AddIn.Ribbon.QuestionClick(AddIn.Control);
            Assert.False(wizardBox);
            Assert.Equal(0, slides[3].Shapes.Count);
            Assert.Empty(Dialogs.Unexpected);
        }

        [Fact]
        public void QuestionReopensItsFormToEditAndCancelKeepsIt()
        {
            EzPresentation presentation = AddIn.NewPresentation();
            PowerPoint.Slide slide = AddIn.Slide;
            Dialogs.Answer<QuestionQCMForm>(Label("Which colour?"));
            AddIn.Ribbon.QuestionQCMClick(AddIn.Control);
            string shown = null;
            Dialogs.Answer<QuestionQCMForm>(form =>
            {
                shown = Dialogs.Get<ComboBox>(form, "cb_label").Text;
                // Answer count 2 leaves answer 2 on the slide and removes prefix 3.
                Dialogs.Get<NumericUpDown>(form, "num_Answers").Value = 2;
                Label("Which car?")(form);
            });

            // On a slide that already has a question, QuestionClick reopens that question's form.
            AddIn.Ribbon.QuestionClick(AddIn.Control);

            Assert.Equal("Which colour?", shown);
            // In the ribbon XML, neither the QuestionClick button nor any of its ancestors has
            // getVisible, so nothing hides it.
            XElement button = XDocument.Parse(AddIn.Ribbon.GetCustomUI("")).Descendants().Single(e => (string)e.Attribute("onAction") == "QuestionClick");
            Assert.DoesNotContain(button.AncestorsAndSelf(), e => e.Attribute("getVisible") != null);
            Question question = Assert.Single(presentation.Questions);
            Assert.Equal("Which car?", question.Label);
            Assert.Equal(2, question.Answers().Count);
            string text = SlideText(slide);
            Assert.StartsWith("Which car?\r", text);
            Assert.Contains(question.GetPrefix(2) + " " + question.Answers()[1].Label, text);
            Assert.DoesNotContain(question.GetPrefix(3), text);
            // The shape count is kept to show that the cancelled edit adds or removes nothing.
            int shapes = slide.Shapes.Count;

            Dialogs.Answer<QuestionQCMForm>(form =>
            {
                Dialogs.Get<ComboBox>(form, "cb_label").Text = "Forgotten";
                Dialogs.Click(form, "bt_cancel");
            });
            AddIn.Ribbon.QuestionClick(AddIn.Control);

            Assert.Same(question, Assert.Single(presentation.Questions));
            Assert.Equal("Which car?", question.Label);
            Assert.Equal(text, SlideText(slide));
            Assert.Equal(shapes, slide.Shapes.Count);
            Assert.Empty(Dialogs.Unexpected);
        }

        [Fact]
        public void QuestionOptionsApplyToEveryQuestion()
        {
            EzPresentation presentation = AddIn.NewPresentation(2);
            Dialogs.Answer<QuestionValueForm>(Label("First?"));
            AddIn.Ribbon.QuestionValueClick(AddIn.Control);
            presentation.Presentation.Slides[2].Select();
            Dialogs.Answer<QuestionQCMForm>(Label("Second?"));
            AddIn.Ribbon.QuestionQCMClick(AddIn.Control);
            Assert.True(AddIn.Ribbon.QuestionOptionsVisible(AddIn.Control));
            Dialogs.Answer<VoteOptionsForm>(form =>
            {
                // Index 0 sets CounterType.OFF, and the unticked timeout gives Timeout 0, as
                // checked below.
                Dialogs.Get<ComboBox>(form, "cb_counterType").SelectedIndex = 0;
                Dialogs.Get<CheckBox>(form, "ch_timeout").Checked = false;
                Dialogs.Get<CheckBox>(form, "ch_voteIndicator").Checked = true;
                Dialogs.Click(form, "bt_validate");
            });

            AddIn.Ribbon.QuestionOptionsClick(AddIn.Control);

            // Every slide loses its counter and timer and gains one vote indicator.
            foreach (PowerPoint.Slide slide in presentation.Presentation.Slides)
            {
                Assert.Equal(0, Count(slide, "COUNTER"));
                Assert.Equal(0, Count(slide, "TIMER"));
                Assert.Equal(1, Count(slide, "VOTEINDICATOR"));
            }
            Assert.All(presentation.Questions, q => Assert.True(q.Options.VoteIndicator && q.Options.Timeout == 0 && q.Options.CounterType == CounterType.OFF));
            Assert.Empty(Dialogs.Unexpected);
        }

        [Fact]
        public void DeleteQuestionRemovesItsShapesAndPrunesResults()
        {
            EzPresentation presentation = AddIn.NewPresentation(2);
            Dialogs.Answer<QuestionQCMForm>(form =>
            {
                // The options form opens from the QCM form's bt_options, so its handler is
                // registered inside the QCM form's handler.
                Dialogs.Answer<VoteOptionsForm>(options =>
                {
                    Dialogs.Get<CheckBox>(options, "ch_voteIndicator").Checked = true;
                    Dialogs.Click(options, "bt_validate");
                });
                Dialogs.Click(form, "bt_options");
                Label("Gone?")(form);
            });
            AddIn.Ribbon.QuestionQCMClick(AddIn.Control);
            Assert.Equal(1, Count(AddIn.Slide, "VOTEINDICATOR"));
            presentation.Presentation.Slides[2].Select();
            Dialogs.Answer<QuestionGradeForm>(Label("Kept?"));
            AddIn.Ribbon.QuestionGradeClick(AddIn.Control);
            // A result that holds both questions, to show that deletion removes the question from
            // it too.
            Result result = new Result(presentation);
            result.Questions.AddRange(presentation.Questions);
            presentation.Results.Add(result);
            presentation.Presentation.Slides[1].Select();
            Assert.True(AddIn.Ribbon.QuestionDeleteVisible(AddIn.Control));

            // Deletes the question on the selected slide 1.
            AddIn.Ribbon.QuestionDeleteClick(AddIn.Control);

            Assert.Equal(0, AddIn.Slide.Shapes.Count);
            Assert.Equal("Kept?", Assert.Single(presentation.Questions).Label);
            Assert.Equal("Kept?", Assert.Single(result.Questions).Label);
            Assert.Equal(1, AddIn.Ribbon.QuestionDropdown_GetItemCount(AddIn.Control));
            // Slide 1 has no question left, so Delete is hidden; the menu stays visible while one
            // question remains.
            Assert.False(AddIn.Ribbon.QuestionDeleteVisible(AddIn.Control));
            Assert.True(AddIn.Ribbon.QuestionMenuVisible(AddIn.Control));
            Assert.Empty(Dialogs.Unexpected);
        }

        [Fact]
        public void CreateResultTickOpensTheResultForm()
        {
            AddIn.NewPresentation();
            bool opened = false;
            Dialogs.Answer<QuestionTypeForm>(form =>
            {
                // With ch_createResult ticked, the result form opens after the question form and
                // is cancelled here.
                Dialogs.Get<CheckBox>(form, "ch_createResult").Checked = true;
                Dialogs.Click(form, "bt_questionValue");
            });
            Dialogs.Answer<QuestionValueForm>(Label("Then a result?"));
            Dialogs.Answer<ResultForm>(form =>
            {
                opened = true;
                form.DialogResult = DialogResult.Cancel;
            });

            AddIn.Ribbon.QuestionClick(AddIn.Control);

            Assert.True(opened);
            Assert.Empty(Dialogs.Unexpected);
        }

        /// <summary>
        /// Answers that sit on a later line of a shared shape keep their own index when fewer
        /// answers are kept: the dropped one is cleared, not the one on its line.
        /// </summary>
        [Fact]
        public void DroppingAnswersOfAWizardQuestionClearsOnlyTheDroppedOnes()
        {
            AddIn.NewPresentation();
            PowerPoint.Slide slide = AddIn.Slide;
            TitleAndList(slide, "Which fruit?", "Apple");
            // Pear and Plum share a second list shape under the one that holds Apple.
            List(slide, "Pear\rPlum", 200);
            Picker<QuestionQCMForm>("bt_questionQCM", form => Dialogs.Click(form, "bt_validate"), true);
            // Numbering carries on across shapes, giving "2) Pear" and "3) Plum" in the second
            // one.
            Assert.Equal(new[] { "Which fruit?", "1) Apple", "2) Pear\r3) Plum" }, AddIn.Texts(slide).Take(3));
            Dialogs.Answer<QuestionQCMForm>(form =>
            {
                Dialogs.Get<NumericUpDown>(form, "num_Answers").Value = 2;
                Dialogs.Click(form, "bt_validate");
            });

            AddIn.Ribbon.QuestionClick(AddIn.Control);

            // Keeping two answers clears only Plum's line; Pear keeps its place and the trailing
            // break.
            Assert.Equal(new[] { "Which fruit?", "1) Apple", "2) Pear\r" }, AddIn.Texts(slide).Take(3));
            Assert.Empty(Dialogs.Unexpected);
        }
    }
}
