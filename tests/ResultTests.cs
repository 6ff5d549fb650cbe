/*
 * Drives the add-in end to end through its ribbon handlers, then reads back what it drew on the
 * slides. Each step registers answers for the forms with Dialogs.Answer first and then fires the
 * ribbon click that opens them. Start must run first in every test: it creates the presentation
 * kept in the shared field and the four users that later sums and counts rely on. Qcm puts a
 * question on an earlier slide and Result draws a result on a later one. Chart, Sum and Table then
 * read the chart datasheet or table cells for assertions, and several tests end by checking that
 * Dialogs.Unexpected is empty.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Xunit;
using Graph = Microsoft.Office.Interop.Graph;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace TelnoRa.Tests
{
    public class ResultTests
    {
        /// <summary>
        /// Set by Start and read by every helper. xUnit builds a new instance for each test, so
        /// this never carries over between tests.
        /// </summary>
        EzPresentation presentation;

        /// <summary>A presentation with that many slides and 4 users of group Blue, made in the Users dialog.</summary>
        void Start(int slides)
        {
            presentation = AddIn.NewPresentation(slides);
            // The handler is registered before the UsersClick call below, which opens the form, so
            // it runs when that form is shown.
            Dialogs.Answer<UsersForm>(form =>
            {
                // Registered inside the UsersForm handler, ahead of the bt_addserie click, which
                // is the only step here that can bring up the UserRange form.
                Dialogs.Answer<UserRange>(range =>
                {
                    Dialogs.Get<NumericUpDown>(range, "num_count").Value = 4;
                    Dialogs.Get<ComboBox>(range, "cb_groups").Text = "Blue";
                    Dialogs.Click(range, "bt_validate");
                });
                // Removing all users before adding the series leaves just the four users set
                // above, which the sums of 4 in the tests depend on.
                Dialogs.Click(form, "bt_removeall");
                Dialogs.Click(form, "bt_addserie");
                Dialogs.Click(form, "bt_validate");
            });
            AddIn.Ribbon.UsersClick(AddIn.Control);
        }

        /// <summary>
        /// PowerPoint slide indexes start at 1. Selecting the slide makes it the current one before
        /// a ribbon click.
        /// </summary>
        PowerPoint.Slide Select(int index)
        {
            PowerPoint.Slide slide = presentation.Presentation.Slides[index];
            slide.Select();
            return slide;
        }

        /// <summary>A QCM on that slide whose first answer is the good one.</summary>
        void Qcm(int slide, string label, string theme = "")
        {
            Select(slide);
            Dialogs.Answer<QuestionQCMForm>(form =>
            {
                Dialogs.Get<ComboBox>(form, "cb_label").Text = label;
                Dialogs.Get<ComboBox>(form, "cb_theme").Text = theme;
                // Only the first row is changed; every other answer keeps whatever the form
                // preset.
                Dialogs.Get<ListView>(form, "lv_answers").Items[0].SubItems[1].Text = "1";
                Dialogs.Click(form, "bt_validate");
            });
            AddIn.Ribbon.QuestionQCMClick(AddIn.Control);
        }

        /// <summary>Result on that slide: checks every question (or theme), picks the type, sets its options, validates.</summary>
        PowerPoint.Slide Result<T>(int slide, string type, Action<T> options, int scope = 0) where T : UserControl
        {
            // T must match the control that the chosen type puts first in panel_result, or the
            // cast below throws InvalidCastException. scope is the cb_questionSelection index; the
            // theme test passes 1.
            PowerPoint.Slide s = Select(slide);
            Dialogs.Answer<ResultForm>(form =>
            {
                Dialogs.Get<ComboBox>(form, "cb_questionSelection").SelectedIndex = scope;
                // Every listed question or theme is checked, so the result covers all of them.
                foreach (ListViewItem item in Dialogs.Get<ListView>(form, "lv_questionSelection").Items)
                {
                    item.Checked = true;
                }
                Dialogs.Click(form, "bt_questionsToUsers");
                Dialogs.Click(form, "bt_usersToResultType");
                ComboBox types = Dialogs.Get<ComboBox>(form, "cb_resultType");
                // The type is looked up by its localized text, for example the Locale entry
                // "ResultForm_ResultType_Histogram". If that text is not among Items, IndexOf
                // gives -1, which leaves no selection.
                types.SelectedIndex = types.Items.IndexOf(Locale.GetString("ResultForm_ResultType_" + type));
                options((T)Dialogs.Get<Panel>(form, "panel_result").Controls[0]);
                Dialogs.Click(form, "bt_validate");
            });
            AddIn.Ribbon.ResultClick(AddIn.Control);
            return s;
        }

        /// <summary>The slide's only chart, of that type.</summary>
        static Graph.Chart Chart(PowerPoint.Slide slide, Graph.XlChartType type)
        {
            // Shapes with no OLE object give null through ?. and are dropped by OfType. Single
            // throws unless exactly one Graph chart is on the slide.
            Graph.Chart chart = slide.Shapes.Cast<PowerPoint.Shape>().Select(s => s.OLEFormat?.Object).OfType<Graph.Chart>().Single();
            Assert.Equal(type, chart.ChartType);
            return chart;
        }

        /// <summary>The sum of a datasheet row over the labelled categories.</summary>
        static double Sum(Graph.Chart chart, int row)
        {
            Graph.Range cells = chart.Application.DataSheet.Cells;
            return Enumerable.Range(2, 20).TakeWhile(c => cells[1, c] != null).Sum(c => Convert.ToDouble(cells[row, c]));
        }

        static string[] Table(PowerPoint.Slide slide)
        {
            // Cells are flattened row by row: cell (r, c) lands at index (r-1)*Columns+(c-1). In a
            // three-column table, index 3 is row 2, column 1. Single throws unless the slide holds
            // exactly one table.
            PowerPoint.Table table = slide.Shapes.Cast<PowerPoint.Shape>().Single(s => s.Table != null).Table;
            return Enumerable.Range(1, table.Rows.Count).SelectMany(r => Enumerable.Range(1, table.Columns.Count).Select(c => table.Cell(r, c).Shape.TextFrame.TextRange.Text)).ToArray();
        }

        [Fact]
        public void HistogramIsDrawnWithSimulatedAnswersAndColours()
        {
            Start(2);
            Qcm(1, "Which colour?");
            // The colour option is switched on so the good point and a wrong point get different
            // fills, checked by the two scheme colour assertions.
            PowerPoint.Slide slide = Result<HistogramOptionsControl>(2, "Histogram", o => Dialogs.Get<CheckBox>(o, "ch_showColoursForGoodAndBadAnswers").Checked = true);

            Graph.Chart chart = Chart(slide, Graph.XlChartType.xl3DBarClustered);
            Graph.Range cells = chart.Application.DataSheet.Cells;
            Question question = presentation.Questions[0];
            Assert.Equal("Which colour?", chart.ChartTitle.Text);
            // Row 1, column 2 is the first category: the prefix from GetPrefix(1), a space, then
            // the first answer's label. Row 2 sums to 4, one simulated answer per user.
            Assert.Equal(question.GetPrefix(1) + " " + question.Answers()[0].Label, cells[1, 2]);
            Assert.Equal(4, Sum(chart, 2));
            Assert.Equal(27, chart.SeriesCollection(1).Points(1).Fill.ForeColor.SchemeColor);
            Assert.Equal(3, chart.SeriesCollection(1).Points(2).Fill.ForeColor.SchemeColor);
            // One result gives one item in the ribbon dropdown.
            Assert.Equal(1, AddIn.Ribbon.ResultDropdown_GetItemCount(AddIn.Control));
            Assert.Empty(Dialogs.Unexpected);
        }

        [Fact]
        public void PieShowsPercentages()
        {
            Start(2);
            Qcm(1, "Which colour?");
            // cb_valueType index 1 gives percentages, seen as the ###% format and a row summing to
            // 1.0, checked to six decimal places.
            PowerPoint.Slide slide = Result<SectorOptionsControl>(2, "Sectors", o => Dialogs.Get<ComboBox>(o, "cb_valueType").SelectedIndex = 1);

            Graph.Chart chart = Chart(slide, Graph.XlChartType.xlPie);
            Graph.Range cells = chart.Application.DataSheet.Cells;
            Question question = presentation.Questions[0];
            // Column 3 is the second category, so it pairs GetPrefix(2) with Answers()[1].
            Assert.Equal(question.GetPrefix(2) + " " + question.Answers()[1].Label, cells[1, 3]);
            Assert.Equal(1.0, Sum(chart, 2), 6);
            Assert.Equal("###%", cells.NumberFormat);
        }

        [Fact]
        public void AssemblyTableCountsTheVotes()
        {
            Start(2);
            Select(1);
            Dialogs.Answer<QuestionAssemblyForm>(form =>
            {
                Dialogs.Get<ComboBox>(form, "cb_label").Text = "Approve the budget?";
                Dialogs.Get<ComboBox>(form, "cb_resolutionType").SelectedIndex = 1;
                Dialogs.Click(form, "bt_validate");
            });
            AddIn.Ribbon.QuestionAssemblyClick(AddIn.Control);
            PowerPoint.Slide slide = Result<AssemblyOptionsControl>(2, "Assembly", o => { });
            // The assertions read the cells as label and value pairs: index 2 and 3 are the yes
            // row, 5 and 7 the other counts, and 9 the outcome.
            string[] cells = Table(slide);

            Assert.Equal(Locale.GetString("QuestionAssembly_YesCount"), cells[2]);
            // The first simulated votes are random, so only their total of four and the outcome
            // being one of the two texts are fixed.
            Assert.Equal(4, int.Parse(cells[3]) + int.Parse(cells[5]) + int.Parse(cells[7]));
            Assert.Contains(cells[9], new[] { Locale.GetString("QuestionAssembly_ResolutionPassed"), Locale.GetString("QuestionAssembly_ResolutionFailed") });

            // Two yes of four is less than two thirds: the motion fails on the slide and in the analysis.
            Question question = presentation.Questions[0];
            UserAnswers votes = new UserAnswers(question, presentation.Users, null) { Voted = true };
            for (int u = 0; u < 4; u++)
            {
                UserAnswer vote = new UserAnswer { Address = presentation.Users[u].Address };
                // Users 0 and 1 vote "1" and users 2 and 3 vote "2", which gives the 2 and 2
                // counts asserted after the redraw.
                vote.SetData(u < 2 ? "1" : "2");
                votes.AddAnswer(vote);
            }
            presentation.Answers.Add(votes);
            // The table is redrawn from the answers just added, so it must be read again.
            presentation.HandleResults(slide, false);
            cells = Table(slide);
            Assert.Equal(new[] { "2", "2", Locale.GetString("QuestionAssembly_ResolutionFailed") }, new[] { cells[3], cells[5], cells[9] });
            Assert.False(presentation.Results.Single().ResolutionAdopted(question));
        }

        [Fact]
        public void RankingListsTheFirstUsers()
        {
            Start(2);
            Qcm(1, "Which colour?");
            // num_to 3 keeps three ranks. A three-column header plus three rows makes 12 cells,
            // with the rank numbers at indexes 3, 6 and 9.
            string[] cells = Table(Result<RankOptionsControl>(2, "Rank", o => Dialogs.Get<NumericUpDown>(o, "num_to").Value = 3));

            Assert.Equal(new[] { Locale.GetString("Rank_Rank"), Locale.GetString("Rank_Name"), Locale.GetString("Rank_Score") }, cells.Take(3));
            Assert.Equal(new[] { "1", "2", "3" }, new[] { cells[3], cells[6], cells[9] });
            Assert.Equal(12, cells.Length);
            // Index 4 is the first-ranked user's name. The users from Start were given no names,
            // so it begins with the anonymous label.
            Assert.StartsWith(Locale.GetString("User_Anonymous"), cells[4]);

            // With every user removed, the ranking's options open and validate again.
            Dialogs.Answer<UsersForm>(form =>
            {
                Dialogs.Click(form, "bt_removeall");
                Dialogs.Click(form, "bt_validate");
            });
            AddIn.Ribbon.UsersClick(AddIn.Control);
            // Validating the form as it opens, with no users left, must still redraw the ranking
            // without raising an unexpected dialog.
            Dialogs.Answer<ResultForm>(form => Dialogs.Click(form, "bt_validate"));
            AddIn.Ribbon.ResultClick(AddIn.Control);
            Assert.Empty(presentation.Users);
            Assert.Empty(Dialogs.Unexpected);
        }

        [Fact]
        public void PodiumHasOneShapePerStep()
        {
            Start(2);
            Qcm(1, "Which colour?");
            // num_steps 4 gives four text shapes; the fourth one, texts[3], begins with the rank
            // label and " 4 :".
            var texts = AddIn.Texts(Result<PodiumOptionsControl>(2, "Podium", o => Dialogs.Get<NumericUpDown>(o, "num_steps").Value = 4));

            Assert.Equal(4, texts.Count);
            Assert.StartsWith(Locale.GetString("Podium_Rank") + " 4 :", texts[3]);
        }

        [Fact]
        public void ResultIsRedrawnWhenModifiedAndCleanedOffWhenRemoved()
        {
            Start(2);
            Qcm(1, "Which colour?");
            PowerPoint.Slide slide = Result<HistogramOptionsControl>(2, "Histogram", o => { });
            // A second result on the same slide replaces the first: Chart finds a single chart,
            // and it is the pie.
            Result<SectorOptionsControl>(2, "Sectors", o => { });
            Chart(slide, Graph.XlChartType.xlPie);

            Dialogs.Answer<ResultForm>(form =>
            {
                // Deleting must clear every shape on the slide, the stored result and its dropdown
                // item.
                Dialogs.Click(form, "bt_deleteResult");
                Dialogs.Click(form, "bt_validate");
            });
            AddIn.Ribbon.ResultClick(AddIn.Control);

            Assert.Equal(0, slide.Shapes.Count);
            Assert.Empty(presentation.Results);
            Assert.Equal(0, AddIn.Ribbon.ResultDropdown_GetItemCount(AddIn.Control));
            Assert.Empty(Dialogs.Unexpected);
        }

        [Fact]
        public void ClearResultsEmptiesChartsAndCounters()
        {
            Start(2);
            Qcm(1, "Which colour?");
            PowerPoint.Slide slide = Result<HistogramOptionsControl>(2, "Histogram", o => { });
            // Slides[1] is the question slide; its only text shape reading "0" is the counter. It
            // is set to "4" so the reset can be seen.
            PowerPoint.TextRange counter = presentation.Presentation.Slides[1].Shapes.Cast<PowerPoint.Shape>()
                .Single(s => s.HasTextFrame == MsoTriState.msoTrue && s.TextFrame.TextRange.Text == "0").TextFrame.TextRange;
            counter.Text = "4";

            AddIn.Ribbon.ResultClearClick(AddIn.Control);

            Assert.Equal(0, Sum(Chart(slide, Graph.XlChartType.xl3DBarClustered), 2));
            Assert.Equal("0", counter.Text);
        }

        [Fact]
        public void ToggleShowsPercentagesThenGroups()
        {
            Start(3);
            Qcm(1, "Which colour?");
            PowerPoint.Slide histogram = Result<HistogramOptionsControl>(2, "Histogram", o => { });
            PowerPoint.Slide rank = Result<RankOptionsControl>(3, "Rank", o => { });

            // Each result is toggled once and regenerated on its own slide: RankOptions goes to
            // the rank slide, anything else to the histogram.
            foreach (Result result in presentation.Results)
            {
                result.Toggle();
                new EzResult(result, result.ResultOptions is RankOptions ? rank : histogram).Generate(EzResult.GenerationType.NORMAL);
            }

            Graph.Chart chart = Chart(histogram, Graph.XlChartType.xl3DBarClustered);
            Assert.Equal("###%", chart.Application.DataSheet.Cells.NumberFormat);
            Assert.Equal(1.0, Sum(chart, 2), 6);
            // After the toggle, the ranking shows the group "Blue" from Start where the name was.
            Assert.Equal("Blue", Table(rank)[4]);
        }

        [Fact]
        public void ThemeResultStaysWhenAnotherQuestionIsMade()
        {
            Start(4);
            Qcm(1, "Red?", "Colours");
            Qcm(2, "Blue?", "Colours");
            // Scope 1 selects by theme, and the checkbox gives one series per theme, so row 2,
            // column 1 holds the theme name.
            PowerPoint.Slide slide = Result<HistogramOptionsControl>(3, "Histogram", o => Dialogs.Get<CheckBox>(o, "ch_seriePerQuestionOrTheme").Checked = true, 1);
            Assert.Equal("Colours", Chart(slide, Graph.XlChartType.xl3DBarClustered).Application.DataSheet.Cells[2, 1]);

            // The new unthemed question must not replace the theme result: it still sums to 8,
            // that is two themed questions times four users.
            Qcm(4, "Green?");

            Assert.Equal(8, Sum(Chart(slide, Graph.XlChartType.xl3DBarClustered), 2));
        }

        [Fact]
        public void ResultShownAfterTheVoteIsDrawnFromItsAnswersAndKeyDTogglesIt()
        {
            Start(2);
            Qcm(1, "Which colour?");
            PowerPoint.Slide slide = Result<HistogramOptionsControl>(2, "Histogram", o => { });
            // Simulated makes the add-in answer for the users. The result name form is answered
            // before Run, which starts the show.
            presentation.Simulated = true;
            Dialogs.Answer<AskResultNameForm>(form => Dialogs.Click(form, "bt_validate"));
            presentation.Presentation.SlideShowSettings.Run();
            // "q" starts the vote and "w" stops it. Between them, the test waits for one answer
            // set holding all four answers.
            ShowTests.Key("q");
            ShowTests.WaitFor(() => presentation.Answers.Count == 1 && presentation.Answers[0].Answers.Count == 4);
            ShowTests.Key("w");
            ShowTests.WaitFor(() => !presentation.VoteActive);

            // Moving on to slide 2 draws the result from the collected answers. The toggle from
            // "d" is applied on another thread, so the test polls for it.
            presentation.Presentation.SlideShowWindow.View.Next();
            Graph.Chart chart = Chart(slide, Graph.XlChartType.xl3DBarClustered);
            Assert.Equal(4, Sum(chart, 2));
            ShowTests.Key("d");
            ShowTests.WaitFor(() => chart.Application.DataSheet.Cells.NumberFormat == "###%");
            Assert.Equal(1.0, Sum(chart, 2), 6);
            presentation.Presentation.SlideShowWindow.View.Exit();
        }
    }
}
