using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace TelnoRa.Tests
{
    public class AnalysisTests
    {
        EzPresentation presentation;

        /// <summary>
        /// Two users of group Blue and two of Red made in the Users dialog, a QCM (first answer
        /// good) on slide 1 and a grade on slide 2, both voted in a show with the simulated base
        /// and saved as session "Morning" of the presentation, saved with Save As first.
        /// </summary>
        void Show()
        {
            presentation = AddIn.NewPresentation(2);
            presentation.Presentation.SaveAs(Path.Combine(AddIn.Home, presentation.Name + ".ppt"));
            Dialogs.Answer<UsersForm>(form =>
            {
                Dialogs.Click(form, "bt_removeall");
                foreach (string group in new[] { "Blue", "Red" })
                {
                    Dialogs.Answer<UserRange>(range =>
                    {
                        Dialogs.Get<NumericUpDown>(range, "num_count").Value = 2;
                        Dialogs.Get<ComboBox>(range, "cb_groups").Text = group;
                        Dialogs.Click(range, "bt_validate");
                    });
                    Dialogs.Click(form, "bt_addserie");
                }
                Dialogs.Click(form, "bt_validate");
            });
            AddIn.Ribbon.UsersClick(AddIn.Control);
            Dialogs.Answer<QuestionQCMForm>(form =>
            {
                Dialogs.Get<ComboBox>(form, "cb_label").Text = "Which colour?";
                Dialogs.Get<ComboBox>(form, "cb_theme").Text = "Colours";
                Dialogs.Get<ListView>(form, "lv_answers").Items[0].SubItems[1].Text = "1";
                Dialogs.Click(form, "bt_validate");
            });
            AddIn.Ribbon.QuestionQCMClick(AddIn.Control);
            presentation.Presentation.Slides[2].Select();
            Dialogs.Answer<QuestionGradeForm>(form =>
            {
                Dialogs.Get<ComboBox>(form, "cb_label").Text = "Your mark?";
                Dialogs.Click(form, "bt_validate");
            });
            AddIn.Ribbon.QuestionGradeClick(AddIn.Control);

            presentation.Simulated = true;
            Dialogs.Answer<AskResultNameForm>(form =>
            {
                Dialogs.Get<ComboBox>(form, "cb_resultName").Text = "Morning";
                Dialogs.Click(form, "bt_validate");
            });
            presentation.Presentation.SlideShowSettings.Run();
            for (int slide = 1; slide <= 2; slide++)
            {
                ShowTests.Key("q");
                ShowTests.WaitFor(() => presentation.Answers.Count == slide && presentation.Answers[slide - 1].Answers.Count == 4);
                ShowTests.Key("w");
                ShowTests.WaitFor(() => !presentation.VoteActive);
                // Next from the last slide ends the show, which saves the answers.
                presentation.Presentation.SlideShowWindow.View.Next();
            }
        }

        /// <summary>
        /// Opens the Analysis window from the ribbon, picks the session and lets look run in it;
        /// what look throws is thrown again once the window is closed. The window is disposed
        /// then: Mono's finalizer of a form that owns a message box lays the form out on the
        /// finalizer thread, which fails once the runner unloads the tests.
        /// </summary>
        static void Analysis(string session, Action<AnalysisForm> look)
        {
            Exception error = null;
            AnalysisForm shown = null;
            Dialogs.Answer<AnalysisForm>(form =>
            {
                shown = form;
                try
                {
                    Dialogs.Get<ComboBox>(form, "cb_result").SelectedItem = session;
                    look(form);
                }
                catch (Exception e)
                {
                    error = e;
                }
                form.Close();
            });
            AddIn.Ribbon.AnalysisClick(AddIn.Control);
            shown?.Dispose();
            if (error != null)
            {
                throw new Exception("Looking at the Analysis window failed", error);
            }
        }

        static SourceGrid.Grid Grid(AnalysisForm form)
        {
            return Dialogs.Get<SourceGrid.Grid>(form, "grid_results");
        }

        /// <summary>Selects the report of that kind in the tree and returns the grid's cells, row by row.</summary>
        static SourceGrid.Cells.ICell[][] Report(AnalysisForm form, string kind)
        {
            TreeView tree = Dialogs.Get<TreeView>(form, "tr_reportType");
            tree.SelectedNode = tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).Single(n => n.Tag.ToString() == "NODE_" + kind);
            return Cells(form);
        }

        static SourceGrid.Cells.ICell[][] Cells(AnalysisForm form)
        {
            SourceGrid.Grid grid = Grid(form);
            return Enumerable.Range(0, grid.RowsCount).Select(r => Enumerable.Range(0, grid.ColumnsCount).Select(c => grid[r, c]).ToArray()).ToArray();
        }

        /// <summary>The rows' texts, each as its cells' texts joined by separator.</summary>
        static List<string> Rows(SourceGrid.Cells.ICell[][] cells, string separator = "|")
        {
            return cells.Select(row => string.Join(separator, row.Select(c => c?.DisplayText ?? ""))).ToList();
        }

        static SourceGrid.Cells.Views.Cell View(SourceGrid.Cells.ICell[][] cells, int row, int column)
        {
            return (SourceGrid.Cells.Views.Cell)cells[row][column].View;
        }

        static string L(string key)
        {
            return Locale.GetString("AnalysisForm_" + key);
        }

        /// <summary>What user u keyed for question q, as the show saved it.</summary>
        string Raw(int q, int u)
        {
            return presentation.Answers[q].FindAnswer(presentation.Users[u]).RawString;
        }

        [Fact]
        public void ReportsShowTheSavedAnswersCountsScoresAndGrades()
        {
            Show();
            var reports = new Dictionary<string, SourceGrid.Cells.ICell[][]>();
            Analysis("Morning", form =>
            {
                foreach (string kind in new[] { "GROUP_QUESTIONS", "SYNTHESIS_GROUPS_PER_QUESTION", "SYNTHESIS_GROUPS_PER_THEME", "SYNTHESIS_USERS_PER_QUESTION", "SYNTHESIS_USERS_PER_THEME", "SPSS" })
                {
                    reports[kind] = Report(form, kind);
                }
                Report(form, "USER_QUESTIONS");
                Grid(form).Controls.OfType<ComboBox>().Single().SelectedIndex = 3;
                reports["USER_QUESTIONS"] = Cells(form);
            });

            int[] good = Enumerable.Range(0, 4).Select(u => Raw(0, u) == "1" ? 1 : 0).ToArray();
            Func<int, int> votes = choice => Enumerable.Range(0, 4).Count(u => Raw(0, u) == choice.ToString());
            double grade = Math.Round(Enumerable.Range(0, 4).Average(u => int.Parse(Raw(1, u))), 2);
            var perQuestion = reports["GROUP_QUESTIONS"];
            Assert.Equal(new[] { "1. Which colour?|", "1) New answer 1|" + votes(1), "2) New answer 2|" + votes(2), "3) New answer 3|" + votes(3),
                L("Score") + "|" + good.Sum(), "2. Your mark?|", L("Grade") + "|" + grade, "|", L("Total") + "|", L("Score") + "|" + good.Sum() }, Rows(perQuestion));
            Assert.Equal(Color.SteelBlue, View(perQuestion, 0, 0).BackColor);
            Assert.Equal(Color.White, View(perQuestion, 0, 0).ForeColor);
            Assert.True(View(perQuestion, 4, 1).Font.Bold);

            foreach (string kind in new[] { "SYNTHESIS_GROUPS_PER_QUESTION", "SYNTHESIS_GROUPS_PER_THEME" })
            {
                Assert.Equal(new[] { "Blue|" + (good[0] + good[1]) + "|" + (good[0] + good[1]), "Red|" + (good[2] + good[3]) + "|" + (good[2] + good[3]) }, Rows(reports[kind]).Skip(1));
            }
            Assert.Equal("|Colours|" + L("Total"), Rows(reports["SYNTHESIS_GROUPS_PER_THEME"])[0]);
            var users = Enumerable.Range(0, 4).Select(u => presentation.Users[u].Name);
            Assert.Equal(new[] { "|1. Which colour?|" + L("Total") }.Concat(users.Select((name, u) => name + "|" + good[u] + "|" + good[u])), Rows(reports["SYNTHESIS_USERS_PER_QUESTION"]));
            Assert.Equal(Rows(reports["SYNTHESIS_USERS_PER_QUESTION"]).Skip(1), Rows(reports["SYNTHESIS_USERS_PER_THEME"]).Skip(1));
            Assert.Equal(new[] { "|1. Which colour?|2. Your mark?" }.Concat(users.Select((name, u) => name + "|" + Raw(0, u) + "|" + Raw(1, u))), Rows(reports["SPSS"]));
            Assert.Equal(Color.SteelBlue, View(reports["SPSS"], 1, 0).BackColor);

            var user = reports["USER_QUESTIONS"];
            int row = 3 + int.Parse(Raw(0, 3));
            Assert.Equal(new[] { L("Name") + "|" + presentation.Users[3].Name, L("Group") + "|Red", "1. Which colour?|" }, Rows(user).Skip(1).Take(3));
            Assert.Equal("x", user[row][1].DisplayText);
            Assert.Equal(good[3] == 1 ? Color.Green : Color.Red, View(user, row, 1).BackColor);
            Assert.Equal(new[] { L("Score") + "|" + good[3], "2. Your mark?|", L("Grade") + "|" + Raw(1, 3) }, Rows(user).Skip(7));
            Assert.Empty(Dialogs.Unexpected);
        }

        [Fact]
        public void ExportsWriteTheGridToCsvAndHtmlInTheResultsFolderAndOpenThem()
        {
            Show();
            // The desktop's opener: one that notes the files it is given.
            string bin = Path.Combine(AddIn.Home, "bin"), opened = Path.Combine(bin, "opened"), path = Environment.GetEnvironmentVariable("PATH");
            Directory.CreateDirectory(bin);
            File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" >> \"" + opened + "\"\n");
            Process.Start("chmod", "+x \"" + Path.Combine(bin, "xdg-open") + "\"").WaitForExit();
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            List<string> rows = null;
            try
            {
                Analysis("Morning", form =>
                {
                    rows = Rows(Report(form, "GROUP_QUESTIONS"), CultureInfo.CurrentCulture.TextInfo.ListSeparator);
                    Dialogs.Click(form, "bt_exportToCSV");
                    Dialogs.Click(form, "bt_exportToHTML");
                });
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }

            string folder = Utilities.GetResultsDirectory(presentation.Name).Replace('\\', '/');
            Assert.Equal(rows, File.ReadAllLines(folder + "export.csv"));
            string html = File.ReadAllText(folder + "export.html");
            Assert.Equal(rows.Count, Regex.Matches(html, "<tr>").Count);
            Assert.Matches("<td colspan=\"2\" style=\"[^\"]*background-color:#4682B4;color:#FFFFFF[^\"]*\">1. Which colour\\?</td>", html);
            Assert.Matches("font-weight:bold\">" + L("Score") + "</td>", html);
            ShowTests.WaitFor(() => File.Exists(opened) && File.ReadAllLines(opened).Length == 2);
            Assert.Equal(new[] { folder + "export.csv", folder + "export.html" }, File.ReadAllLines(opened));
            Assert.Empty(Dialogs.Unexpected);
        }

        [Fact]
        public void PrintPreviewShowsTheGridOnAPage()
        {
            // Without one, Mono's preview stays empty and open.
            Assert.True(PrinterSettings.InstalledPrinters.Count > 0, "No printer: see the README, Analysis window");
            Show();
            PreviewPageInfo[] pages = null;
            List<int> colours = null;
            Analysis("Morning", form =>
            {
                Report(form, "SYNTHESIS_USERS_PER_QUESTION");
                Dialogs.Answer<PrintPreviewDialog>(preview =>
                {
                    try
                    {
                        for (int i = 0; i < 100 && pages == null; i++)
                        {
                            Application.DoEvents();
                            pages = Dialogs.Get<PreviewPageInfo[]>(preview.PrintPreviewControl, "page_infos");
                        }
                        Bitmap page = (Bitmap)pages[0].Image;
                        colours = Enumerable.Range(0, page.Height / 4).SelectMany(y => Enumerable.Range(0, page.Width / 2).Select(x => page.GetPixel(x * 2, y * 4).ToArgb())).Distinct().ToList();
                    }
                    finally
                    {
                        preview.Close();
                    }
                });
                Dialogs.Click(form, "bt_print");
            });

            Assert.Single(pages);
            Assert.Contains(Color.SteelBlue.ToArgb(), colours);
            Assert.Empty(Dialogs.Unexpected);
        }

        [Fact]
        public void DeleteRemovesTheSessionFileAndItsEntry()
        {
            Show();
            // A second session, saved as the end of a show saves it.
            Settings.WriteUserAnswers(presentation.Name, presentation.SessionName, "Evening", presentation.ResultDate, presentation.Answers);
            List<string> left = null;
            Analysis("Morning", form =>
            {
                Dialogs.AnswerMessageBox(DialogResult.Yes);
                Dialogs.Click(form, "bt_delete");
                left = Dialogs.Get<ComboBox>(form, "cb_result").Items.Cast<string>().ToList();
            });

            Assert.Equal(new[] { "Evening" }, left);
            Assert.False(File.Exists(Utilities.GetResultsFilename(presentation.Name, "Morning")));
            Assert.Equal(new[] { "Evening" }, Utilities.GetResults(presentation.Name));
            Assert.Empty(Dialogs.Unexpected);
        }
    }
}
