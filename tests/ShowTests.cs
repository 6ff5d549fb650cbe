/*
 * Runs slide shows on simulated votes and steers them by real key presses sent through xdotool.
 * Each test polls the shared presentation state until the add-in's threads catch up.
 * SimulatedQuestion builds a two-slide presentation with a default QCM and a set number of
 * numbered SUNVOTE users. Each test then registers the result name answer before starting the show
 * and exits the show at the end.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace TelnoRa.Tests
{
    public class ShowTests
    {
        /// <summary>
        /// Presses a key on the X display, where the add-in's keyboard thread reads it. That
        /// thread rests 500 ms after each key it sees.
        /// </summary>
        internal static void Key(string key)
        {
            // Waiting 600 ms, longer than the 500 ms rest, keeps a key sent right after another
            // from being missed. The key is held for 150 ms, and WaitForExit returns only after it
            // is released.
            Thread.Sleep(600);
            Process.Start("xdotool", "keydown " + key + " sleep 0.15 keyup " + key).WaitForExit();
        }

        internal static void WaitFor(Func<bool> condition)
        {
            // Polls up to 200 times at 50 ms, about ten seconds, then checks once more, so a
            // condition that never holds fails the assertion instead of hanging. A condition
            // already true returns at once.
            for (int i = 0; i < 200 && !condition(); i++)
            {
                Thread.Sleep(50);
            }
            Assert.True(condition());
        }

        static EzPresentation SimulatedQuestion(int users)
        {
            EzPresentation presentation = AddIn.NewPresentation(2);
            // The QCM is validated with the form's defaults.
            Dialogs.Answer<QuestionQCMForm>(form => Dialogs.Click(form, "bt_validate"));
            AddIn.Ribbon.QuestionQCMClick(AddIn.Control);
            presentation.Simulated = true;
            // The user list is cleared so it holds exactly the requested count. User i gets the
            // address text i.ToString(), that is "1" to "n".
            presentation.Users.Clear();
            for (int i = 1; i <= users; i++)
            {
                presentation.Users.Add(new User { Id = User.UniqueID(), Name = "User " + i, Address = new Address(AddressType.SUNVOTE, presentation.Location, i.ToString()) });
            }
            return presentation;
        }

        [Fact]
        public void SimulatedVoteStartedAndStoppedByKeysIsCountedAndSaved()
        {
            EzPresentation presentation = SimulatedQuestion(3);
            Dialogs.Answer<AskResultNameForm>(form =>
            {
                Dialogs.Get<ComboBox>(form, "cb_resultName").Text = "Morning";
                Dialogs.Click(form, "bt_validate");
            });

            presentation.Presentation.SlideShowSettings.Run();
            Assert.Equal("Morning", presentation.ResultName);
            Key("q");
            // Answers.Single also checks that only one answer set exists. The next wait checks
            // that the slide's text shows the count of 3.
            WaitFor(() => presentation.VoteActive && presentation.Answers.Single().Answers.Count == 3);
            WaitFor(() => AddIn.Texts(AddIn.Slide).Contains("3"));
            Key("w");
            WaitFor(() => !presentation.VoteActive);
            presentation.Presentation.SlideShowWindow.View.Exit();

            // Ending the vote must have saved a result under the name typed in the form, listed
            // for the presentation's name.
            Assert.Contains("Morning", Utilities.GetResults(presentation.Name));
            Assert.Empty(Dialogs.Unexpected);
        }

        [Fact]
        public void QuestionSetToStartByItselfStopsWhenItsTimeRunsOut()
        {
            EzPresentation presentation = SimulatedQuestion(2);
            Question question = presentation.Questions.Single();
            // With no key pressed, the vote must start with the show and end when the 2-second
            // timeout runs out; each of the two users then has one answer.
            question.Options.StartVoteAutomatically = true;
            question.Options.EndVoteAtTimeout = true;
            question.Options.Timeout = 2;
            Dialogs.Answer<AskResultNameForm>(form => Dialogs.Click(form, "bt_validate"));

            presentation.Presentation.SlideShowSettings.Run();
            WaitFor(() => presentation.VoteActive);
            WaitFor(() => !presentation.VoteActive);
            Assert.Equal(2, presentation.Answers.Single().Answers.Count);
            presentation.Presentation.SlideShowWindow.View.Exit();
        }

        [Fact]
        public void StatusAndResponseWindowsOpenOnTheirKeysAndCloseWithTheShow()
        {
            EzPresentation presentation = SimulatedQuestion(3);
            // Answer n is worth n points, so each voter's score is the answer keyed.
            QuestionQCM question = (QuestionQCM)presentation.Questions.Single();
            for (int i = 0; i < 3; i++)
            {
                ((AnswerQCM)question.ListAnswers[i]).Points = i + 1;
            }
            Dialogs.Answer<AskResultNameForm>(form => Dialogs.Click(form, "bt_validate"));
            presentation.Presentation.SlideShowSettings.Run();
            Key("q");
            WaitFor(() => presentation.Answers.Single().Answers.Count == 3);

            Key("x");
            WaitFor(() => presentation.EventManager.VoteStatusForm != null && presentation.EventManager.VoteStatusForm.IsHandleCreated);
            Form status = presentation.EventManager.VoteStatusForm;
            // The status form lives on another thread, so it is read and changed only through
            // Invoke.
            status.Invoke(new Action(() => Dialogs.Get<ComboBox>(status, "cb_displayType").SelectedIndex = 1));
            WaitFor(() => (int)status.Invoke(new Func<int>(() => Dialogs.Get<ListView>(status, "lv_results").Items.Count)) == 3);
            // The Voted view: the answer keyed, then the score in the last column.
            string[][] voted = (string[][])status.Invoke(new Func<string[][]>(() => Dialogs.Get<ListView>(status, "lv_results").Items.Cast<ListViewItem>()
                .Select(item => new[] { item.SubItems[3].Text, item.SubItems[6].Text }).ToArray()));
            // Subitem 3 is the answer keyed and subitem 6 the score; with answer n worth n points
            // they must match on every row.
            Assert.All(voted, row => Assert.Equal(row[0], row[1]));
            Key("g");
            WaitFor(() => presentation.EventManager.ResultStatusForm != null && presentation.EventManager.ResultStatusForm.IsHandleCreated);

            // Under Mono, dialogs shown on different threads close last opened first (README).
            presentation.EventManager.ResultStatusForm.CrossThreadClose();
            WaitFor(() => presentation.EventManager.ResultStatusForm == null);
            presentation.Presentation.SlideShowWindow.View.Exit();
            // Exiting the show also closes the vote status form and clears its reference.
            Assert.Null(presentation.EventManager.VoteStatusForm);
        }

        [Fact]
        public void SecondShowAsksWhetherToKeepTheEarlierAnswers()
        {
            EzPresentation presentation = SimulatedQuestion(1);
            for (int show = 0; show < 2; show++)
            {
                Dialogs.Answer<AskResultNameForm>(form => Dialogs.Click(form, "bt_validate"));
                // The message box answer is registered only for the second show. Answering Yes
                // there leaves no stored answers, as the final assertion checks.
                if (show == 1)
                {
                    Dialogs.AnswerMessageBox(DialogResult.Yes);
                }
                presentation.Presentation.SlideShowSettings.Run();
                // Only the first show votes; the second one just starts and exits.
                if (show == 0)
                {
                    Key("q");
                    WaitFor(() => presentation.Answers.Count == 1 && presentation.Answers[0].Answers.Count == 1);
                    Key("w");
                }
                presentation.Presentation.SlideShowWindow.View.Exit();
            }
            Assert.Empty(presentation.Answers);
            Assert.Empty(Dialogs.Unexpected);
        }
    }
}
