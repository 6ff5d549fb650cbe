/*
 * Shows voting progress on a presentation's questions: users who have not voted, users who voted
 * with answer, response time and score, or all users with an overall score, plus a bar chart of
 * answer counts for multiple-choice questions. The constructor sorts questions by slide into
 * m_orderedQuestions, whose order matches cb_question's items, fills both combos and ticks
 * auto-refresh, which starts a one-second timer. Each tick, question change or display change
 * rebuilds the list and chart for m_selectedQuestion. Methods called from other threads marshal
 * onto the UI thread through Invoke, and answer lists are locked while read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace TelnoRa
{
    public partial class VoteStatusForm : Form
    {
        /// <summary>
        /// Orders list rows by the text of one column, compared case-insensitively, so numbers sort
        /// as text and "10 s" comes before "9 s"; with Order None every pair compares equal.
        /// </summary>
        public class ListViewColumnSorter : IComparer
        {
            private int ColumnToSort;
            private SortOrder OrderOfSort;
            private CaseInsensitiveComparer ObjectCompare;

            public ListViewColumnSorter()
            {
                ColumnToSort = 0;
                // Starts on column 0 with no order, so the first click on column 0 makes it
                // Ascending through the column-click handler.
                OrderOfSort = SortOrder.None;
                ObjectCompare = new CaseInsensitiveComparer();
            }

            public int Compare(object x, object y)
            {
                int compareResult;
                ListViewItem listviewX = (ListViewItem)x;
                ListViewItem listviewY = (ListViewItem)y;

                // Both items need a subitem at ColumnToSort; every row built in this form has
                // seven cells, one per column.
                compareResult = ObjectCompare.Compare(listviewX.SubItems[ColumnToSort].Text, listviewY.SubItems[ColumnToSort].Text);

                if (OrderOfSort == SortOrder.Ascending)
                {
                    return compareResult;
                }
                else if (OrderOfSort == SortOrder.Descending)
                {
                    return (-compareResult);
                }
                else
                {
                    return 0;
                }
            }

            public int SortColumn
            {
                set
                {
                    ColumnToSort = value;
                }
                get
                {
                    return ColumnToSort;
                }
            }

            public SortOrder Order
            {
                set
                {
                    OrderOfSort = value;
                }
                get
                {
                    return OrderOfSort;
                }
            }
        }

        public class QuestionOrderComparer : IComparer<Question>
        {
            /// <summary>
            /// Sorts by SlideId ascending; questions on the same slide compare equal, and because
            /// List.Sort is not stable their relative order is not fixed.
            /// </summary>
            public int Compare(Question x, Question y)
            {
                if (x.SlideId < y.SlideId)
                    return -1;
                else if (x.SlideId > y.SlideId)
                    return 1;
                else return 0;
            }
        }

        private ListViewColumnSorter m_columnSorter;
        /// <summary>
        /// Questions in slide order; index i here is item i of cb_question, which the question
        /// combo handler relies on.
        /// </summary>
        private List<Question> m_orderedQuestions;
        /// <summary>
        /// Question that the list and chart show, set from LastVotedQuestion or from the combo;
        /// while it is null both updates return without drawing anything.
        /// </summary>
        private Question m_selectedQuestion;

        public EzPresentation Presentation { get; set; }

        /// <summary>
        /// Column indices 0 to 6 follow the order in which the columns were added to lv_results.
        /// </summary>
        private void SetLocalizedStrings()
        {
            Text = Locale.GetString("VoteStatusForm_Title");
            la_question.Text = Locale.GetString("VoteStatusForm_Label");
            ch_autoRefresh.Text = Locale.GetString("VoteStatusForm_AutoRefresh");
            lv_results.Columns[0].Text = Locale.GetString("VoteStatusForm_Address");
            lv_results.Columns[1].Text = Locale.GetString("VoteStatusForm_Name");
            lv_results.Columns[2].Text = Locale.GetString("VoteStatusForm_Group");
            lv_results.Columns[3].Text = Locale.GetString("VoteStatusForm_Answer");
            lv_results.Columns[4].Text = Locale.GetString("VoteStatusForm_Weight");
            lv_results.Columns[5].Text = Locale.GetString("VoteStatusForm_ResponseTime");
            lv_results.Columns[6].Text = Locale.GetString("VoteStatusForm_Score");
            bt_close.Text = Locale.GetString("VoteStatusForm_Close");
        }

        public VoteStatusForm(EzPresentation presentation)
        {
            InitializeComponent();
            SetLocalizedStrings();
            m_columnSorter = new ListViewColumnSorter();
            lv_results.ListViewItemSorter = m_columnSorter;
            // Presentation must be assigned before Populate, which reads its questions.
            Presentation = presentation;
            Populate();
        }

        public void Populate()
        {
            PopulateQuestion();
            cb_displayType.Items.Add(Locale.GetString("VoteStatusForm_DisplayNotVoted"));
            cb_displayType.Items.Add(Locale.GetString("VoteStatusForm_DisplayVoted"));
            cb_displayType.Items.Add(Locale.GetString("VoteStatusForm_DisplayAll"));
            // Moving from no selection to index 0 raises cb_displayType_SelectedIndexChanged, so
            // results are drawn at once.
            cb_displayType.SelectedIndex = 0;
            // Checking the box raises ch_autoRefresh_CheckedChanged, which starts the refresh
            // timer.
            ch_autoRefresh.Checked = true;
        }

        public void CrossThreadClose()
        {
            if (InvokeRequired)
            {
                // Invoke runs this same method again on the UI thread and blocks the caller until
                // it finishes.
                this.Invoke(new MethodInvoker(CrossThreadClose));
            }
            else
            {
                Close();
            }
        }

        public void CrossThreadUpdateQuestion()
        {
            if (InvokeRequired)
            {
                // Re-enters on the UI thread, as the combo selection may only be changed there.
                this.Invoke(new MethodInvoker(CrossThreadUpdateQuestion));
            }
            else
            {
                UpdateQuestion();
            }
        }

        public void PopulateQuestion()
        {
            int i = 1;

            m_orderedQuestions = new List<Question>(Presentation.Questions);
            m_orderedQuestions.Sort(new QuestionOrderComparer());
            cb_question.Items.Clear();

            string s;
            foreach (Question q in m_orderedQuestions)
            {
                // Items are numbered from 1 in slide order, so the third question shows as "3. "
                // followed by its label passed through Utilities.Truncate with 128.
                s = i.ToString() + ". " + Utilities.Truncate(q.Label, 128);
                cb_question.Items.Add(s);
                i++;
            }

            // Selecting the last voted question is what triggers the first per-question result
            // update.
            UpdateQuestion();
        }

        public void UpdateQuestion()
        {
            int i = 0, q = -1;
            if (Presentation.LastVotedQuestion == null) return; //null when there _are_ no questions.
            m_selectedQuestion = Presentation.LastVotedQuestion;

            // Linear search by Id; if no entry matches, the combo keeps its selection while
            // m_selectedQuestion still points at the last voted question.
            foreach (Question qi in m_orderedQuestions)
            {
                if (qi.Id == m_selectedQuestion.Id)
                {
                    q = i;
                }
                i++;
            }

            if (q != -1)
            {
                // The combo raises cb_question_SelectedIndexChanged only when the index differs
                // from the current one, and that handler refreshes the results.
                cb_question.SelectedIndex = q;
            }
        }

        public void UpdateResult()
        {
            UpdateUsersResults();
            UpdateChart();
        }

        public void UpdateUsersResults()
        {
            UserAnswers answers;

            if (InvokeRequired)
            {
                this.Invoke(new MethodInvoker(UpdateUsersResults));
            }
            else
            {
                if (m_selectedQuestion == null) { return; }
                // The list is cleared and rebuilt on every call; the display type picks which rows
                // appear.
                switch (cb_displayType.SelectedIndex)
                {
                    //pas encore voté
                    case 0:
                        // Lists available users with no answer whose Address equals theirs; if the
                        // question has no answers object, the list stays empty.
                        lv_results.Items.Clear();
                        answers = Presentation.FindUserAnswersForQuestion(m_selectedQuestion);
                        if (answers != null)
                        {
                            // The lock is held on the UserAnswers object for the whole scan of its
                            // Answers.
                            lock (answers)
                            {
                                foreach (User user in Presentation.GetAvailableUsers())
                                {
                                    if (answers.Answers.Find(answer => answer.Address == user.Address) == null)
                                    {
                                        ListViewItem item = new ListViewItem(user.Address.Location + ":" + user.Address.Display());
                                        item.SubItems.Add(user.Name);
                                        item.SubItems.Add(user.Group);
                                        // Empty cells keep seven cells per row so that sorting on
                                        // any column finds a subitem.
                                        item.SubItems.Add("");
                                        item.SubItems.Add("");
                                        item.SubItems.Add("");
                                        item.SubItems.Add("");
                                        lv_results.Items.Add(item);
                                    }
                                }
                            }
                        }
                        break;
                    //déjà voté
                    case 1:
                        lv_results.Items.Clear();
                        answers = Presentation.FindUserAnswersForQuestion(m_selectedQuestion);
                        if (answers != null)
                        {
                            lock (answers)
                            {
                                foreach (UserAnswer answer in answers.Answers)
                                {
                                    // Answers whose user cannot be found are skipped.
                                    User user = answers.FindUser(answer);
                                    if (user != null)
                                    {
                                        // The score covers only the selected question, since it is
                                        // the only question added to this Result.
                                        Result result = new Result(Presentation, Presentation.Answers);
                                        result.Questions.Add(m_selectedQuestion);
                                        ListViewItem item = new ListViewItem(user.Address.Location + ":" + user.Address.Display());
                                        item.SubItems.Add(user.Name);
                                        item.SubItems.Add(user.Group);
                                        item.SubItems.Add(answer.RawString);
                                        item.SubItems.Add(user.Weight.ToString()); //weight
                                        // ResponseTime is divided by 1000 and printed with the
                                        // current culture, so 2350 becomes "2.35 s".
                                        item.SubItems.Add((answer.ResponseTime / 1000.0).ToString() + " s");
                                        item.SubItems.Add(result.Score(user).ToString());
                                        lv_results.Items.Add(item);
                                    }
                                }
                            }
                        }
                        break;
                    //tout le monde, avec le score
                    case 2:
                        lv_results.Items.Clear();
                        // Rows here do not depend on the selected question's answers, yet the
                        // early return above still requires one to be set; each score spans all of
                        // Presentation.Questions with REPARTITION_TOTAL for questions and users.
                        foreach(User user in Presentation.GetAvailableUsers())
	                    {
		                    Result r = new Result(Presentation, Presentation.Answers);
                            r.Questions = Presentation.Questions;
                            r.QuestionRepartitionType = QuestionRepartitionType.REPARTITION_TOTAL;
                            r.UserRepartitionType = UserRepartitionType.REPARTITION_TOTAL;
                            ListViewItem item = new ListViewItem(user.Address.Location + ":" + user.Address.Display());
                            item.SubItems.Add(user.Name);
                            item.SubItems.Add(user.Group);
                            item.SubItems.Add("");
                            item.SubItems.Add("");
                            item.SubItems.Add("");
                            item.SubItems.Add(r.Score(user).ToString());
                            lv_results.Items.Add(item);
	                    }
                        break;
                }
            }
        }

        public void UpdateChart()
        {
            UserAnswers answers;

            if (InvokeRequired)
            {
                this.Invoke(new MethodInvoker(UpdateChart));
            }
            else
            {
                if (m_selectedQuestion == null) { return; }
                // Only the voted view draws the chart; other display types leave the previous
                // drawing in place.
                switch (cb_displayType.SelectedIndex)
                {
                    //uniquement ceux qui ont voté, pas ceux qui n'ont pas voté
                    case 1:
                        answers = Presentation.FindUserAnswersForQuestion(m_selectedQuestion);
                        if (answers != null)
                        {
                            chart_result.Series.Clear();

                            // Series were already cleared, so a question of another type ends up
                            // with an empty chart after DataBind.
                            if (m_selectedQuestion.Type == QuestionType.QCM)
                            {
                                DataTable tblDatos = new DataTable();

                                chart_result.Series.Clear();
                                chart_result.Series.Add(m_selectedQuestion.Label);
                                chart_result.Series[m_selectedQuestion.Label].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Bar;

                                DataColumn column = new DataColumn();
                                column.ColumnName = "Answer";
                                tblDatos.Columns.Add(column);

                                column = new DataColumn();
                                column.ColumnName = "Total";
                                tblDatos.Columns.Add(column);

                                // One table row per answer label; answer i is counted through
                                // CountForAnswerIndex(i + 1), so the first answer is counted under
                                // 1.
                                for (int i = 0; i < m_selectedQuestion.Answers().Count; ++i)
                                {
                                    DataRow fila = tblDatos.NewRow();
                                    fila["Answer"] = m_selectedQuestion.Answers()[i].Label;
                                    // The lock is held only for each single count, not across the
                                    // whole table.
                                    lock (answers)
                                    {
                                        fila["Total"] = answers.CountForAnswerIndex(i + 1);
                                    }
                                    tblDatos.Rows.Add(fila);
                                }
                                // The series binds by column name, with Answer labels on X and
                                // Total on Y, and the legend is removed.
                                chart_result.DataSource = tblDatos;
                                chart_result.Series[m_selectedQuestion.Label].XValueMember = "Answer";
                                chart_result.Series[m_selectedQuestion.Label].YValueMembers = "Total";
                                chart_result.Legends.Clear();
                            }
                            chart_result.DataBind();
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        private void ch_autoRefresh_CheckedChanged(object sender, EventArgs e)
        {
            if (ch_autoRefresh.Checked)
            {
                // While checked, results refresh every second; a Windows Forms timer ticks on the
                // UI thread, so Invoke is not needed for these calls.
                timer_updateResults.Interval = 1000;
                timer_updateResults.Start();
            }
            else
            {
                timer_updateResults.Stop();
            }
        }

        private void timer_updateResults_Tick(object sender, EventArgs e)
        {
            UpdateResult();
        }

        private void cb_question_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo index is used directly as an index into m_orderedQuestions, whose order
            // PopulateQuestion made match the items.
            m_selectedQuestion = m_orderedQuestions[cb_question.SelectedIndex];
            UpdateResult();
        }

        private void bt_close_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void lv_results_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Clicking the sorted column flips its order, with None treated like Descending so it
            // becomes Ascending; any other column starts ascending.
            if (e.Column == m_columnSorter.SortColumn)
            {
                if (m_columnSorter.Order == SortOrder.Ascending)
                {
                    m_columnSorter.Order = SortOrder.Descending;
                }
                else
                {
                    m_columnSorter.Order = SortOrder.Ascending;
                }
            }
            else
            {
                m_columnSorter.SortColumn = e.Column;
                m_columnSorter.Order = SortOrder.Ascending;
            }

            lv_results.Sort();
        }

        private void cb_displayType_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateResult();
        }
    }
}
