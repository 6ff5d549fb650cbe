/*
 * Shows recorded vote results for one presentation in a SourceGrid grid, letting the user pick a
 * stored result, a report type and an output (HTML, CSV or print). The constructor fills the
 * result combo and the report tree; choosing a result calls LoadResult, which reads answers and
 * users through Settings into m_result, derives groups and themes, then calls Generate. Choosing a
 * tree node also calls Generate, which clears the grid and dispatches on the node's NodeType tag
 * to one Generate_ method that rebuilds every row and column. State shared across these calls is
 * m_result, m_orderedQuestions (used for question numbering) and m_currentUser. A separate fusion
 * handler ignores m_result and adds up figures across every stored result of the presentation.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace TelnoRa {
    public partial class AnalysisForm : Form {
        /// <summary>
        /// Orders questions by ascending SlideId, e.g. SlideId 3 against 5 gives -1 and 5 against 3
        /// gives 1; questions on the same slide compare as 0, so their relative order after a
        /// List.Sort is not guaranteed because that sort is unstable.
        /// </summary>
        public class QuestionOrderComparer : IComparer<Question> {
            #region IComparer<Question> Members

            public int Compare(Question x, Question y) {
                if ( x.SlideId < y.SlideId )
                    return -1;

                if ( x.SlideId > y.SlideId )
                    return 1;

                return 0;
            }

            #endregion
        }

        /// <summary>
        /// Print document that keeps the on-screen look of the grid's cells on paper, such as the
        /// steel blue titles and the green or red answer cells, by copying each cell's view
        /// settings into the shared CellPrintView before drawing.
        /// </summary>
        public class GridPrintDocumentColor : SourceGrid.Exporter.GridPrintDocument {
            public GridPrintDocumentColor(SourceGrid.GridVirtual grid)
                : base(grid) {
            }

            /// <summary>
            /// Header cells go straight to CellPrintView. Other cells first overwrite its settings
            /// with those of their own view. Because CellPrintView is shared across all cells, a
            /// cell whose view is not a SourceGrid.Cells.Views.Cell only updates the text alignment
            /// and keeps every other setting left by the previously drawn cell.
            /// </summary>
            protected override void DrawCell(Graphics g, SourceGrid.CellContext ctx, System.Drawing.RectangleF rect) {
                // Empty grid positions have no cell object, and nothing is drawn for them.
                if (ctx.Cell == null)
                    return;

                if (ctx.Cell is SourceGrid.Cells.Virtual.ColumnHeader || ctx.Cell is SourceGrid.Cells.ColumnHeader ||
                    ctx.Cell is SourceGrid.Cells.Virtual.RowHeader || ctx.Cell is SourceGrid.Cells.RowHeader ||
                    ctx.Cell is SourceGrid.Cells.Virtual.Header || ctx.Cell is SourceGrid.Cells.Header
                    )
                    CellPrintView.DrawCell(ctx, new DevAge.Drawing.GraphicsCache(g), rect);
                else {
                    // Alignment is copied for every non-header cell, whatever its view type.
                    CellPrintView.TextAlignment = ctx.Cell.View.TextAlignment;

                    // The remaining settings exist only on the concrete Views.Cell type, so they
                    // are copied only after this type test succeeds.
                    if (ctx.Cell.View is SourceGrid.Cells.Views.Cell) {
                        CellPrintView.AnchorArea = ((SourceGrid.Cells.Views.Cell)ctx.Cell.View).AnchorArea;
                        CellPrintView.ImageAlignment = ((SourceGrid.Cells.Views.Cell)ctx.Cell.View).ImageAlignment;
                        CellPrintView.ImageStretch = ((SourceGrid.Cells.Views.Cell)ctx.Cell.View).ImageStretch;
                        CellPrintView.Padding = ((SourceGrid.Cells.Views.Cell)ctx.Cell.View).Padding;
                        CellPrintView.TrimmingMode = ((SourceGrid.Cells.Views.Cell)ctx.Cell.View).TrimmingMode;
                        CellPrintView.WordWrap = ((SourceGrid.Cells.Views.Cell)ctx.Cell.View).WordWrap;
                        CellPrintView.BackColor = ((SourceGrid.Cells.Views.Cell)ctx.Cell.View).BackColor;
                        CellPrintView.ForeColor = ((SourceGrid.Cells.Views.Cell)ctx.Cell.View).ForeColor;
                        CellPrintView.Font = ((SourceGrid.Cells.Views.Cell)ctx.Cell.View).Font;
                    }

                    // A new GraphicsCache wraps the page Graphics for each cell drawn.
                    CellPrintView.DrawCell(ctx, new DevAge.Drawing.GraphicsCache(g), rect);
                }
            }
        }

        /// <summary>
        /// Chooses the branch taken in Export, and so the file name and exporter used.
        /// </summary>
        enum ExportType {
            HTML,
            CSV,
            BITMAP
        }

        /// <summary>
        /// Values stored in the Tag of the report tree's leaf nodes. Populate tags nodes with seven
        /// of these values and Generate handles the same seven; top-level nodes carry no tag, so
        /// selecting them produces nothing.
        /// </summary>
        enum NodeType {
            NODE_GROUP_ALL,
            NODE_GROUP_THEMES,
            NODE_GROUP_QUESTIONS,
            NODE_SUBGROUP_ALL,
            NODE_SUBGROUP_THEMES,
            NODE_SUBGROUP_QUESTIONS,
            NODE_USER_ALL,
            NODE_USER_THEMES,
            NODE_USER_QUESTIONS,
            NODE_SYNTHESIS_USERS_PER_QUESTION,
            NODE_SYNTHESIS_USERS_PER_THEME,
            NODE_SYNTHESIS_GROUPS_PER_QUESTION,
            NODE_SYNTHESIS_GROUPS_PER_THEME,
            NODE_SPSS
        }

        /// <summary>
        /// Stays null until LoadResult succeeds once; Generate refuses to run while it is null.
        /// </summary>
        Result m_result;
        /// <summary>
        /// Presentation whose questions and stored results are analysed; it must be set before
        /// Populate, which reads its Name.
        /// </summary>
        EzPresentation Presentation {
            get;
            set;
        }
        /// <summary>
        /// Copy of Presentation.Questions in presentation order, used only to turn a question id
        /// into its display number.
        /// </summary>
        List<Question> m_orderedQuestions;

        /// <summary>
        /// InitializeComponent must run first so the controls exist for the localized texts.
        /// Presentation is assigned before Populate because Populate lists the results by
        /// presentation name, and selecting the first result there already loads it.
        /// </summary>
        public AnalysisForm(EzPresentation presentation) {
            InitializeComponent();
            SetLocalizedStrings();

            Presentation = presentation;
            Populate();
        }

        /// <summary>
        /// Only the title, the result label and three buttons are localized; the delete and fusion
        /// buttons keep their designer texts.
        /// </summary>
        void SetLocalizedStrings() {
            Text = Locale.GetString("AnalysisForm_Title");
            la_result.Text = Locale.GetString("AnalysisForm_Result");
            bt_print.Text = Locale.GetString("AnalysisForm_Print");
            bt_exportToHTML.Text = Locale.GetString("AnalysisForm_ExportToHTML");
            bt_exportToCSV.Text = Locale.GetString("AnalysisForm_ExportToCSV");
        }

        /// <summary>
        /// Builds a new list each time, so numbering follows the current Presentation.Questions
        /// order rather than the order in which answers were stored.
        /// </summary>
        void InitializeQuestions() {
            m_orderedQuestions = new List<Question>(Presentation.Questions);
        }
        /// <summary>
        /// Linear search returning a 1-based position, or 0 when the id is absent. With ids [7, 3,
        /// 9], id 3 stops at index 1 and returns 2, while id 4 returns 0. InitializeQuestions must
        /// have run first, otherwise the foreach meets a null list.
        /// </summary>
        int FindIndexForQuestionID(int id) {
            int index = 0;
            bool found = false;

            foreach ( Question question in m_orderedQuestions ) {
                if ( question.Id == id ) {
                    found = true;
                    break;
                }

                index++;
            }

            if ( found )
                return index + 1;

            return 0;
        }

        /// <summary>
        /// Rebuilds both pickers from scratch: the result combo from the names Utilities.GetResults
        /// returns, then the report tree with three untagged parent nodes and tagged leaves.
        /// </summary>
        void Populate() {
            List<string> results = Utilities.GetResults(Presentation.Name);
            // Clearing resets the selection to none, so the assignment below is a real change even
            // when a result was already selected.
            cb_result.Items.Clear();
            foreach ( string result in results ) {
                cb_result.Items.Add(result);
            }

            if ( cb_result.Items.Count > 0 ) {
                // This raises SelectedIndexChanged, which loads the first result. The tree is
                // cleared or not built yet at this point, so Generate finds no selected node and
                // leaves the grid alone until a report is picked.
                cb_result.SelectedIndex = 0;
            }

            TreeNode node;
            // Clearing drops the selected node, so a report must be chosen again before Generate
            // draws anything.
            tr_reportType.Nodes.Clear();

            TreeNode groupNode;
            // Group branch with one leaf: per-question totals over all answers.
            groupNode = tr_reportType.Nodes.Add(Locale.GetString("AnalysisForm_Group"));

            node = new TreeNode(Locale.GetString("AnalysisForm_Questions"));
            node.Tag = NodeType.NODE_GROUP_QUESTIONS;
            groupNode.Nodes.Add(node);


            TreeNode synthesisNode;
            // Second branch holds the two group synthesis tables, per question and per theme.
            synthesisNode = tr_reportType.Nodes.Add(Locale.GetString("AnalysisForm_SubGroup"));

            node = new TreeNode(Locale.GetString("AnalysisForm_Synthesis_Groups_Per_Question"));
            node.Tag = NodeType.NODE_SYNTHESIS_GROUPS_PER_QUESTION;
            synthesisNode.Nodes.Add(node);

            node = new TreeNode(Locale.GetString("AnalysisForm_Synthesis_Groups_Per_Theme"));
            node.Tag = NodeType.NODE_SYNTHESIS_GROUPS_PER_THEME;
            synthesisNode.Nodes.Add(node);


            TreeNode userNode;
            // User branch with four leaves: one user's answers, user synthesis per question and
            // per theme, and the raw answer table.
            userNode = tr_reportType.Nodes.Add(Locale.GetString("AnalysisForm_User"));

            node = new TreeNode(Locale.GetString("AnalysisForm_Questions"));
            node.Tag = NodeType.NODE_USER_QUESTIONS;
            userNode.Nodes.Add(node);

            node = new TreeNode(Locale.GetString("AnalysisForm_Synthesis_Users_Per_Question"));
            node.Tag = NodeType.NODE_SYNTHESIS_USERS_PER_QUESTION;
            userNode.Nodes.Add(node);

            node = new TreeNode(Locale.GetString("AnalysisForm_Synthesis_Users_Per_Theme"));
            node.Tag = NodeType.NODE_SYNTHESIS_USERS_PER_THEME;
            userNode.Nodes.Add(node);

            node = new TreeNode(Locale.GetString("AnalysisForm_SPSS"));
            node.Tag = NodeType.NODE_SPSS;
            userNode.Nodes.Add(node);
        }

        /// <summary>
        /// Each branch writes to a fixed name in the presentation's results directory, replacing
        /// any earlier export of that kind, then asks the shell to open the file. Any exception
        /// raised while exporting or opening is caught and shown in an error dialog instead of
        /// propagating.
        /// </summary>
        void Export(ExportType type) {
            switch ( type ) {
                case ExportType.HTML:
                {
                    try {
                        String exportFilename = Path.Combine(Utilities.GetResultsDirectory(Presentation.Name), "export.html");
                        using ( FileStream stream = new FileStream(exportFilename, FileMode.Create, FileAccess.Write) ) {
                            // The HTML exporter gets a mode flag set, the system temp path, an
                            // empty string and the output stream.
                            SourceGrid.Exporter.HTML exporter = new SourceGrid.Exporter.HTML(
                                SourceGrid.Exporter.ExportHTMLMode.AllStyles | SourceGrid.Exporter.ExportHTMLMode.DataSupport |
                                SourceGrid.Exporter.ExportHTMLMode.GridSupport | SourceGrid.Exporter.ExportHTMLMode.ScriptEvents |
                                SourceGrid.Exporter.ExportHTMLMode.StaticSupport,
                                Path.GetTempPath(), "", stream);
                            // Exports the grid as it is currently drawn, so the output matches
                            // whichever report was generated last.
                            exporter.Export(grid_results);
                            stream.Close();
                        }

                        // Opening happens after the using block, so the file is closed and fully
                        // written before another program reads it.
                        DevAge.Shell.Utilities.OpenFile(exportFilename);
                    }
                    catch ( Exception e ) {
                        DevAge.Windows.Forms.ErrorDialog.Show(this, e, "HTML Export Error");
                    }
                }
                break;

                case ExportType.CSV:
                {
                    try {
                        String exportFilename = Path.Combine(Utilities.GetResultsDirectory(Presentation.Name), "export.csv");
                        // The second argument false truncates any existing file; text is written
                        // in the platform's default encoding.
                        using ( StreamWriter streamWriter = new StreamWriter(exportFilename, false, Encoding.Default) ) {
                            SourceGrid.Exporter.CSV exporter = new SourceGrid.Exporter.CSV();
                            exporter.Export(grid_results, streamWriter);
                            streamWriter.Close();
                        }

                        // As for HTML, the writer is disposed before the file is opened.
                        DevAge.Shell.Utilities.OpenFile(exportFilename);
                    }
                    catch ( Exception e ) {
                        DevAge.Windows.Forms.ErrorDialog.Show(this, e, "CSV Export Error");
                    }
                }
                break;

                case ExportType.BITMAP:
                {
                    try {
                        String exportFilename = Path.Combine(Utilities.GetResultsDirectory(Presentation.Name), "export.csv");
                        SourceGrid.Exporter.Image exporter = new SourceGrid.Exporter.Image();
                        // CompleteRange covers every cell of the grid, so the whole table is
                        // rendered into a single bitmap, which is disposed after saving.
                        using ( Bitmap bitmap = exporter.Export(grid_results, grid_results.CompleteRange) ) {
                            bitmap.Save(exportFilename);
                        }

                        DevAge.Shell.Utilities.OpenFile(exportFilename);
                    }
                    catch ( Exception e ) {
                        DevAge.Windows.Forms.ErrorDialog.Show(this, e, "BITMAP Export Error");
                    }
                }
                break;
            }
        }

        /// <summary>
        /// Loads one stored result by name. When Settings.ReadUserAnswers returns false, nothing
        /// changes: m_result, the date box and the grid keep the previous result.
        /// </summary>
        void LoadResult(string resultName) {
            List<UserAnswers> answers;
            string stringDate, sessionName;
            if ( Settings.ReadUserAnswers(Presentation, Presentation.Name, resultName, out sessionName, out stringDate, out answers) ) {
                // Answers come from the result file, but users are read separately below and
                // assigned to the Result afterwards.
                m_result = new Result(Presentation, answers);
                AuthenticationMode authenticationMode;
                VoteMode voteMode;
                string classroomId;
                DeviceType remoteType;
                DeviceOptions options;
                bool backup;
                string backupFilename;
                // Users are read from the users session recorded in the results, not from the
                // current one. The other out values are read but not used here.
                Settings.ReadUsers(sessionName, out m_result.Users, out authenticationMode, out voteMode, out classroomId, out remoteType, out options, out backup, out backupFilename);
                // Builds the group list from the users' Group names, skipping empty names and
                // duplicates. Users in groups "A", "", "A" and "B" add the groups A and B, in that
                // order of first appearance.
                foreach ( User user in m_result.Users ) {
                    if ( user.Group != "" && m_result.Groups.Find(g => g.Name == user.Group) == null ) {
                        m_result.Groups.Add(new Group(user.Group));
                    }
                }

                // Questions are rebuilt in stored answer order, one entry per UserAnswers.
                m_result.Questions = new List<Question>();
                foreach ( UserAnswers answers_ in m_result.Answers ) {
                    m_result.Questions.Add(answers_.Question);
                    // Themes collect the same way: non-empty, each name once, in order of first
                    // appearance.
                    if ( answers_.Question.Theme != "" && m_result.Themes.Find(t => t == answers_.Question.Theme) == null ) {
                        m_result.Themes.Add(answers_.Question.Theme);
                    }
                }

                st_resultDate.Text = stringDate;

                // Numbering is refreshed before Generate, because every report's question titles
                // use FindIndexForQuestionID.
                InitializeQuestions();
                Generate();
            }
        }

        /// <summary>
        /// Redraws the report chosen in the tree for the loaded result. It does nothing when no
        /// node is selected, when the node has no tag (a parent node) or when no result has loaded
        /// yet; otherwise it always clears the grid first.
        /// </summary>
        void Generate() {
            if ( tr_reportType.SelectedNode != null &&
                tr_reportType.SelectedNode.Tag != null &&
                m_result != null ) {
                ResetGrid();

                // The tag is cast directly to NodeType, so every tagged node must carry a NodeType
                // value.
                switch ( (NodeType)tr_reportType.SelectedNode.Tag ) {
                    case NodeType.NODE_GROUP_QUESTIONS:
                        Generate_GroupPerQuestion();
                        break;

                    case NodeType.NODE_USER_QUESTIONS:
                        Generate_UserPerQuestion();
                        break;

                    case NodeType.NODE_SYNTHESIS_USERS_PER_QUESTION:
                        Generate_SynthesisUsersPerQuestion();
                        break;

                    case NodeType.NODE_SYNTHESIS_USERS_PER_THEME:
                        Generate_SynthesisUsersPerTheme();
                        break;

                    case NodeType.NODE_SYNTHESIS_GROUPS_PER_QUESTION:
                        Generate_SynthesisGroupsPerQuestion();
                        break;

                    case NodeType.NODE_SYNTHESIS_GROUPS_PER_THEME:
                        Generate_SynthesisGroupsPerTheme();
                        break;

                    case NodeType.NODE_SPSS:
                        Generate_SPSS();
                        break;
                }
            }
        }

        /// <summary>
        /// User currently shown by the per-user report. ResetGrid clears it so the next per-user
        /// report selects the first user again.
        /// </summary>
        User m_currentUser;
        /// <summary>
        /// Empties the grid and removes the controls linked into cells, such as the user picker, so
        /// none of them carry over into the next report.
        /// </summary>
        void ResetGrid() {
            m_currentUser = null;
            grid_results.Redim(0, 0);
            grid_results.LinkedControls.Clear();
        }

        /// <summary>
        /// Two-column report over all answers. Each answered question gets a title row spanning
        /// both columns, then rows that depend on its type; after all questions come a blank row, a
        /// Total title row and the overall score.
        /// </summary>
        void Generate_GroupPerQuestion() {
            int row = 0;

            // The grid starts with no rows; each row is inserted just before its cells are set.
            grid_results.Redim(0, 2);

            SourceGrid.Cells.Views.Cell titleModel = new SourceGrid.Cells.Views.Cell();
            titleModel.BackColor = Color.SteelBlue;
            titleModel.ForeColor = Color.White;
            titleModel.TextAlignment = DevAge.Drawing.ContentAlignment.BottomCenter;

            SourceGrid.Cells.Views.Cell captionModel = new SourceGrid.Cells.Views.Cell();
            captionModel.BackColor = grid_results.BackColor;

            SourceGrid.Cells.Views.Cell resultModel = new SourceGrid.Cells.Views.Cell();
            resultModel.Font = new Font(grid_results.Font, FontStyle.Bold);
            resultModel.BackColor = grid_results.BackColor;

            foreach ( UserAnswers answers in m_result.Answers ) {
                object result = null;

                grid_results.Rows.Insert(row);
                // Title such as "2. label" for the second question of the presentation, with the
                // label truncated to 128 characters.
                grid_results[row, 0] = new SourceGrid.Cells.Cell(FindIndexForQuestionID(answers.Question.Id).ToString() + ". " + Utilities.Truncate(answers.Question.Label, 128));
                grid_results[row, 0].View = titleModel;
                grid_results[row, 0].ColumnSpan = 2;
                row++;

                // Types without a case here only get their title row.
                switch ( answers.Question.Type ) {
                    case QuestionType.GRADE:
                        result = m_result.Grade(answers.Question);

                        grid_results.Rows.Insert(row);
                        grid_results[row, 0] = new SourceGrid.Cells.Cell(Locale.GetString("AnalysisForm_Grade"));
                        grid_results[row, 0].View = resultModel;
                        grid_results[row, 1] = new SourceGrid.Cells.Cell(result);
                        grid_results[row, 1].View = resultModel;
                        row++;
                        break;

                    case QuestionType.VALUE:
                        result = m_result.Value(answers.Question);

                        grid_results.Rows.Insert(row);
                        grid_results[row, 0] = new SourceGrid.Cells.Cell(Locale.GetString("AnalysisForm_Average"));
                        grid_results[row, 0].View = resultModel;
                        grid_results[row, 1] = new SourceGrid.Cells.Cell(result);
                        grid_results[row, 1].View = resultModel;
                        row++;
                        break;

                    case QuestionType.QCM:
                    case QuestionType.SORTEDQCM:
                    case QuestionType.RANK:

                        result = m_result.Score(answers.Question);
                        // Choices are numbered from 1, hence i + 1. A question with three choices
                        // gives three count rows followed by a Score row.
                        for ( int i = 0; i < answers.Question.Answers().Count; i++ ) {
                            grid_results.Rows.Insert(row);
                            grid_results[row, 0] = new SourceGrid.Cells.Cell(answers.Question.GetPrefix(i + 1) + " " + Utilities.Truncate(answers.Question.Answers()[i].Label, 128));
                            // Number of answers recorded for that choice across all users of the
                            // result.
                            grid_results[row, 1] = new SourceGrid.Cells.Cell(m_result.AnswersCountForChoice(answers.Question, i + 1));
                            row++;
                        }

                        grid_results.Rows.Insert(row);
                        grid_results[row, 0] = new SourceGrid.Cells.Cell(Locale.GetString("AnalysisForm_Score"));
                        grid_results[row, 0].View = resultModel;
                        grid_results[row, 1] = new SourceGrid.Cells.Cell(m_result.Score(answers.Question));
                        grid_results[row, 1].View = resultModel;
                        row++;
                        break;

                    case QuestionType.ASSEMBLY:
                        // Shows the localized passed or failed text depending on
                        // ResolutionAdopted.
                        result = m_result.ResolutionAdopted(answers.Question) ? Locale.GetString("QuestionAssembly_ResolutionPassed") : Locale.GetString("QuestionAssembly_ResolutionFailed");

                        grid_results.Rows.Insert(row);
                        grid_results[row, 0] = new SourceGrid.Cells.Cell(Locale.GetString("AnalysisForm_Resolution"));
                        grid_results[row, 0].View = resultModel;
                        grid_results[row, 1] = new SourceGrid.Cells.Cell(result);
                        grid_results[row, 1].View = resultModel;
                        row++;
                        break;
                }
            }

            // Separator
            grid_results.Rows.Insert(row);
            grid_results[row, 0] = new SourceGrid.Cells.Cell("");
            grid_results[row, 0].View = captionModel;
            grid_results[row, 1] = new SourceGrid.Cells.Cell("");
            grid_results[row, 1].View = captionModel;
            row++;

            grid_results.Rows.Insert(row);
            grid_results[row, 0] = new SourceGrid.Cells.Cell(Locale.GetString("AnalysisForm_Total"));
            grid_results[row, 0].View = titleModel;
            grid_results[row, 0].ColumnSpan = 2;
            row++;

            grid_results.Rows.Insert(row);
            grid_results[row, 0] = new SourceGrid.Cells.Cell(Locale.GetString("AnalysisForm_Score"));
            grid_results[row, 0].View = resultModel;
            // Score with no argument gives the figure for the whole result.
            grid_results[row, 1] = new SourceGrid.Cells.Cell(m_result.Score());
            grid_results[row, 1].View = resultModel;
            row++;

            // Both columns keep at least 200 pixels and may grow to fit their contents.
            grid_results.Columns[0].MinimalWidth = 200;
            grid_results.Columns[0].AutoSizeMode = SourceGrid.AutoSizeMode.EnableAutoSize;
            grid_results.Columns[1].MinimalWidth = 200;
            grid_results.Columns[1].AutoSizeMode = SourceGrid.AutoSizeMode.EnableAutoSize;
        }

        /// <summary>
        /// Per-user report. The first row holds a label and a user picker linked into cell (0, 1);
        /// picking a user rebuilds every row below it for that user.
        /// </summary>
        void Generate_UserPerQuestion() {
            int row = 0;
            // Fixed first row and column stay in place while scrolling; these grid settings are
            // not reset by ResetGrid and stay set for the reports drawn afterwards.
            grid_results.RowsCount = 2;
            grid_results.ColumnsCount = 2;
            grid_results.FixedRows = 1;
            grid_results.FixedColumns = 1;
            grid_results.SelectionMode = SourceGrid.GridSelectionMode.Row;
            grid_results.AutoStretchColumnsToFitWidth = true;

            grid_results.Columns[0].AutoSizeMode = SourceGrid.AutoSizeMode.None;
            grid_results.Columns[0].Width = 300;

            SourceGrid.Cells.Views.Cell titleModel = new SourceGrid.Cells.Views.Cell();
            titleModel.BackColor = Color.SteelBlue;
            titleModel.ForeColor = Color.White;
            titleModel.TextAlignment = DevAge.Drawing.ContentAlignment.BottomCenter;

            SourceGrid.Cells.Views.Cell captionModel = new SourceGrid.Cells.Views.Cell();
            captionModel.BackColor = grid_results.BackColor;

            SourceGrid.Cells.Views.Cell numberModel = new SourceGrid.Cells.Views.Cell();
            numberModel.BackColor = grid_results.BackColor;
            numberModel.TextAlignment = DevAge.Drawing.ContentAlignment.MiddleRight;

            SourceGrid.Cells.Views.Cell goodAnswerModel = new SourceGrid.Cells.Views.Cell();
            goodAnswerModel.BackColor = Color.Green;
            goodAnswerModel.TextAlignment = DevAge.Drawing.ContentAlignment.BottomCenter;

            SourceGrid.Cells.Views.Cell badAnswerModel = new SourceGrid.Cells.Views.Cell();
            badAnswerModel.BackColor = Color.Red;
            badAnswerModel.TextAlignment = DevAge.Drawing.ContentAlignment.BottomCenter;

            SourceGrid.Cells.Views.Cell resultModel = new SourceGrid.Cells.Views.Cell();
            resultModel.Font = new Font(grid_results.Font, FontStyle.Bold);
            resultModel.BackColor = grid_results.BackColor;

            // Fill the combobox with users
            ComboBox comboUsers = new ComboBox();
            foreach ( User user in m_result.RelatedUsers() ) {
                comboUsers.Items.Add(user.Name);
            }
            comboUsers.Visible = true;
            comboUsers.DropDownStyle = ComboBoxStyle.DropDownList;
            // The delegate captures row and the cell views, and runs on every picker change, not
            // only on the first selection.
            comboUsers.SelectedIndexChanged += new EventHandler(delegate(object sender, System.EventArgs e) {
                if ( comboUsers.SelectedIndex < 0 ) {
                   return;
                }

                m_currentUser = m_result.RelatedUsers()[comboUsers.SelectedIndex];
                User user = m_currentUser;

                // Shrinks the grid to its first row, which holds the picker, before rebuilding the
                // rows beneath it.
                grid_results.Redim(1, 2);

                // Restarts at 1 on every selection, independently of the value row had when the
                // delegate was created.
                row = 1;
                grid_results.Rows.Insert(row);
                grid_results[row, 0] = new SourceGrid.Cells.Cell(Locale.GetString("AnalysisForm_Name"));
                grid_results[row, 0].View = captionModel;
                grid_results[row, 1] = new SourceGrid.Cells.Cell(user.Name);
                grid_results[row, 1].View = captionModel;
                row++;

                // The group row appears only for users who have a group.
                if ( user.Group != "" ) {
                    grid_results.Rows.Insert(row);
                    grid_results[row, 0] = new SourceGrid.Cells.Cell(Locale.GetString("AnalysisForm_Group"));
                    grid_results[row, 0].View = captionModel;
                    grid_results[row, 1] = new SourceGrid.Cells.Cell(user.Group);
                    grid_results[row, 1].View = captionModel;
                    row++;
                }

                foreach ( UserAnswers answers in m_result.Answers ) {
                    object result = null;

                    grid_results.Rows.Insert(row);
                    grid_results[row, 0] = new SourceGrid.Cells.Cell(FindIndexForQuestionID(answers.Question.Id).ToString() + ". " + Utilities.Truncate(answers.Question.Label, 128));
                    grid_results[row, 0].View = titleModel;
                    grid_results[row, 0].ColumnSpan = 2;
                    row++;

                    switch ( answers.Question.Type ) {
                        case QuestionType.GRADE:
                            grid_results.Rows.Insert(row);
                            result = m_result.Grade(answers.Question, user);
                            grid_results[row, 0] = new SourceGrid.Cells.Cell(Locale.GetString("AnalysisForm_Grade"));
                            grid_results[row, 0].View = captionModel;
                            grid_results[row, 1] = new SourceGrid.Cells.Cell(result);
                            grid_results[row, 1].View = numberModel;
                            row++;
                            break;

                        case QuestionType.VALUE:
                            grid_results.Rows.Insert(row);
                            result = m_result.Value(answers.Question, user);
                            grid_results[row, 0] = new SourceGrid.Cells.Cell(Locale.GetString("AnalysisForm_Value"));
                            grid_results[row, 0].View = captionModel;
                            grid_results[row, 1] = new SourceGrid.Cells.Cell(result);
                            grid_results[row, 1].View = numberModel;
                            row++;

                            grid_results.Rows.Insert(row);
                            grid_results[row, 0] = new SourceGrid.Cells.Cell(Locale.GetString("AnalysisForm_Score"));
                            grid_results[row, 0].View = resultModel;
                            grid_results[row, 1] = new SourceGrid.Cells.Cell(m_result.Score(answers.Question, user));
                            grid_results[row, 1].View = resultModel;
                            row++;
                            break;

                        case QuestionType.QCM:
                        case QuestionType.SORTEDQCM:
                            // Each choice row shows "x" when the user picked it. A picked choice
                            // is green when that AnswerQCM is marked Correct and red otherwise; an
                            // unpicked one has an empty plain cell. With A correct and B wrong, a
                            // user who picked B sees a blank A row and a red "x" on B.
                            for ( int i = 0; i < answers.Question.Answers().Count; i++ ) {
                                grid_results.Rows.Insert(row);
                                int count = m_result.AnswersCountForChoice(answers.Question, i + 1, user);
                                grid_results[row, 0] = new SourceGrid.Cells.Cell(answers.Question.GetPrefix(i + 1) + " " + Utilities.Truncate(answers.Question.Answers()[i].Label, 128));
                                grid_results[row, 0].View = captionModel;
                                grid_results[row, 1] = new SourceGrid.Cells.Cell(count > 0 ? "x" : "");
                                // The cast requires every choice of QCM and SORTEDQCM questions to
                                // be an AnswerQCM; any other choice type throws
                                // InvalidCastException here.
                                grid_results[row, 1].View = count > 0 ? (((AnswerQCM)answers.Question.Answers()[i]).Correct ? goodAnswerModel : badAnswerModel) : numberModel;
                                row++;
                            }

                            grid_results.Rows.Insert(row);
                            grid_results[row, 0] = new SourceGrid.Cells.Cell(Locale.GetString("AnalysisForm_Score"));
                            grid_results[row, 0].View = resultModel;
                            grid_results[row, 1] = new SourceGrid.Cells.Cell(m_result.Score(answers.Question, user));
                            grid_results[row, 1].View = resultModel;
                            row++;
                            break;

                        case QuestionType.RANK:
                            grid_results.Rows.Insert(row);
                            grid_results[row, 0] = new SourceGrid.Cells.Cell(Locale.GetString("AnalysisForm_Answer"));
                            grid_results[row, 0].View = captionModel;
                            // Rank questions show the user's raw answer rather than a score.
                            grid_results[row, 1] = new SourceGrid.Cells.Cell(m_result.Answer(answers.Question, user));
                            grid_results[row, 1].View = numberModel;
                            row++;
                            break;

                        case QuestionType.ASSEMBLY:
                            // Any decision value outside the three handled leaves result null,
                            // which gives an empty cell.
                            switch ( m_result.Decision(answers.Question, user) ) {
                                case QuestionAssembly.DecisionType.YES:
                                    result = Locale.GetString("QuestionAssembly_Yes");
                                    break;

                                case QuestionAssembly.DecisionType.NO:
                                    result = Locale.GetString("QuestionAssembly_No");
                                    break;

                                case QuestionAssembly.DecisionType.ABSTENTION:
                                    result = Locale.GetString("QuestionAssembly_Abstention");
                                    break;
                            }

                            grid_results.Rows.Insert(row);
                            grid_results[row, 0] = new SourceGrid.Cells.Cell(Locale.GetString("AnalysisForm_Resolution"));
                            grid_results[row, 0].View = captionModel;
                            grid_results[row, 1] = new SourceGrid.Cells.Cell(result);
                            grid_results[row, 1].View = numberModel;
                            row++;
                            break;
                    }
                }
            });

            // The delegate has not run yet, so row is still 0 and the label and picker go into the
            // first row.
            grid_results[row, 0] = new SourceGrid.Cells.Cell(Locale.GetString("AnalysisForm_SelectUser"));
            grid_results[row, 1] = new SourceGrid.Cells.Cell();
            grid_results.LinkedControls.Add(new SourceGrid.LinkedControlValue(comboUsers, new SourceGrid.Position(row, 1)));

            // After ResetGrid m_currentUser is null, so when users exist the first one is selected
            // here. That raises the handler, which fills the report immediately.
            if ( m_currentUser == null && comboUsers.Items.Count > 0 ) {
                comboUsers.SelectedIndex = 0;
            }

            // Sizing is done once, after the first user's rows exist; later picker changes do not
            // resize the cells.
            grid_results.AutoSizeCells();
        }

        /// <summary>
        /// Table with one row per related user. Column 0 holds the name, then one column per
        /// question that has a score, then a total column.
        /// </summary>
        void Generate_SynthesisUsersPerQuestion() {
            List<User> users = m_result.RelatedUsers();
            int col;
            int row = 0;

            // Compute the number of columns
            int columns = 0;
            // Five answered questions of which three have a score give three columns here, and
            // five once the name and total columns are added: 0 name, 1 to 3 scores, 4 total.
            foreach ( UserAnswers answers in m_result.Answers ) {
                if ( answers.Question.HasScore() ) {
                    columns++;
                }
            }

            columns++; // card
            columns++; // total scores

            grid_results.Redim(0, columns);

            SourceGrid.Cells.Views.Cell titleModel = new SourceGrid.Cells.Views.Cell();
            titleModel.BackColor = Color.SteelBlue;
            titleModel.ForeColor = Color.White;
            titleModel.TextAlignment = DevAge.Drawing.ContentAlignment.BottomCenter;

            SourceGrid.Cells.Views.Cell fieldModel = new SourceGrid.Cells.Views.Cell();
            fieldModel.BackColor = grid_results.BackColor;

            SourceGrid.Cells.Views.Cell resultModel = new SourceGrid.Cells.Views.Cell();
            resultModel.Font = new Font(grid_results.Font, FontStyle.Bold);

            // Header row; its first cell is left empty above the names.
            grid_results.Rows.Insert(row);

            col = 0;
            foreach ( UserAnswers answers in m_result.Answers ) {
                if ( answers.Question.HasScore() ) {
                    // Question titles are truncated to 32 characters here to keep the columns
                    // narrow.
                    grid_results[row, col + 1] = new SourceGrid.Cells.Cell(FindIndexForQuestionID(answers.Question.Id).ToString() + ". " + Utilities.Truncate(answers.Question.Label, 32));
                    grid_results[row, col + 1].View = titleModel;
                    col++;
                }
            }

            grid_results[row, columns - 1] = new SourceGrid.Cells.Cell(Locale.GetString("AnalysisForm_Total"));
            grid_results[row, columns - 1].View = titleModel;
            row++;

            foreach ( User user in users ) {
                grid_results.Rows.Insert(row);

                col = 0;
                // The name cell is written inside this loop, so it is filled only when at least
                // one question has a score. col advances only on scored questions, keeping each
                // score under its header.
                foreach ( UserAnswers answers in m_result.Answers ) {
                    if ( answers.Question.HasScore() ) {
                        grid_results[row, 0] = new SourceGrid.Cells.Cell(user.Name);
                        grid_results[row, 0].View = titleModel;
                        grid_results[row, col + 1] = new SourceGrid.Cells.Cell(m_result.Score(answers.Question, user));
                        col++;
                    }
                }

                // Last column holds the user's score over the whole result.
                grid_results[row, columns - 1] = new SourceGrid.Cells.Cell(m_result.Score(user));
                grid_results[row, columns - 1].View = resultModel;
                row++;
            }

            grid_results.AutoSizeCells();
        }

        /// <summary>
        /// Same layout as the per-question user synthesis, with one column per theme collected in
        /// LoadResult.
        /// </summary>
        void Generate_SynthesisUsersPerTheme() {
            List<User> users = m_result.RelatedUsers();
            int col;
            int row = 0;

            // Compute the number of columns
            int columns = 0;
            foreach ( UserAnswers answers in m_result.Answers ) {
                if ( answers.Question.HasScore() ) {
                    columns++;
                }
            }

            // Columns are sized from the theme count: two themes give four columns (name, two
            // themes, total).
            columns = m_result.Themes.Count;

            columns++; // card
            columns++; // total scores

            grid_results.Redim(0, columns);

            SourceGrid.Cells.Views.Cell titleModel = new SourceGrid.Cells.Views.Cell();
            titleModel.BackColor = Color.SteelBlue;
            titleModel.ForeColor = Color.White;
            titleModel.TextAlignment = DevAge.Drawing.ContentAlignment.BottomCenter;

            SourceGrid.Cells.Views.Cell fieldModel = new SourceGrid.Cells.Views.Cell();
            fieldModel.BackColor = grid_results.BackColor;

            SourceGrid.Cells.Views.Cell resultModel = new SourceGrid.Cells.Views.Cell();
            resultModel.Font = new Font(grid_results.Font, FontStyle.Bold);

            grid_results.Rows.Insert(row);

            col = 0;
            foreach ( string theme in m_result.Themes ) {
                // Theme headers are truncated to 128 characters.
                grid_results[row, col + 1] = new SourceGrid.Cells.Cell(Utilities.Truncate(theme, 128));
                grid_results[row, col + 1].View = titleModel;
                col++;
            }

            grid_results[row, columns - 1] = new SourceGrid.Cells.Cell(Locale.GetString("AnalysisForm_Total"));
            grid_results[row, columns - 1].View = titleModel;
            row++;

            foreach ( User user in users ) {
                grid_results.Rows.Insert(row);

                col = 0;
                // As in the per-question version, the name is set only inside this loop, so with
                // no themes only the total cell gets filled.
                foreach ( string theme in m_result.Themes ) {
                    grid_results[row, 0] = new SourceGrid.Cells.Cell(user.Name);
                    grid_results[row, 0].View = titleModel;
                    // Score restricted to the questions of that theme, for this user.
                    grid_results[row, col + 1] = new SourceGrid.Cells.Cell(m_result.Score(theme, user));
                    col++;
                }

                grid_results[row, columns - 1] = new SourceGrid.Cells.Cell(m_result.Score(user));
                grid_results[row, columns - 1].View = resultModel;
                row++;
            }

            grid_results.AutoSizeCells();
        }

        /// <summary>
        /// Same column layout as the per-question user synthesis, with one row per group derived
        /// from user group names in LoadResult.
        /// </summary>
        void Generate_SynthesisGroupsPerQuestion() {
            int col;
            int row = 0;

            // Compute the number of columns
            int columns = 0;
            foreach ( UserAnswers answers in m_result.Answers ) {
                if ( answers.Question.HasScore() ) {
                    columns++;
                }
            }

            columns++; // group
            columns++; // total scores

            grid_results.Redim(0, columns);

            SourceGrid.Cells.Views.Cell titleModel = new SourceGrid.Cells.Views.Cell();
            titleModel.BackColor = Color.SteelBlue;
            titleModel.ForeColor = Color.White;
            titleModel.TextAlignment = DevAge.Drawing.ContentAlignment.BottomCenter;

            SourceGrid.Cells.Views.Cell fieldModel = new SourceGrid.Cells.Views.Cell();
            fieldModel.BackColor = grid_results.BackColor;

            SourceGrid.Cells.Views.Cell resultModel = new SourceGrid.Cells.Views.Cell();
            resultModel.Font = new Font(grid_results.Font, FontStyle.Bold);

            grid_results.Rows.Insert(row);

            col = 0;
            foreach ( UserAnswers answers in m_result.Answers ) {
                if ( answers.Question.HasScore() ) {
                    grid_results[row, col + 1] = new SourceGrid.Cells.Cell(FindIndexForQuestionID(answers.Question.Id).ToString() + ". " + Utilities.Truncate(answers.Question.Label, 32));
                    grid_results[row, col + 1].View = titleModel;
                    col++;
                }
            }

            grid_results[row, columns - 1] = new SourceGrid.Cells.Cell(Locale.GetString("AnalysisForm_Total"));
            grid_results[row, columns - 1].View = titleModel;
            row++;

            // With no groups, only the header row is produced.
            foreach ( Group group in m_result.Groups ) {
                grid_results.Rows.Insert(row);

                col = 0;
                foreach ( UserAnswers answers in m_result.Answers ) {
                    if ( answers.Question.HasScore() ) {
                        grid_results[row, 0] = new SourceGrid.Cells.Cell(group.Name);
                        grid_results[row, 0].View = titleModel;
                        // Score of the group as a whole on that question.
                        grid_results[row, col + 1] = new SourceGrid.Cells.Cell(m_result.Score(answers.Question, group));
                        col++;
                    }
                }

                // Group total over the whole result.
                grid_results[row, columns - 1] = new SourceGrid.Cells.Cell(m_result.Score(group));
                grid_results[row, columns - 1].View = resultModel;
                row++;
            }


            grid_results.AutoSizeCells();
        }

        /// <summary>
        /// One row per group and one column per theme, framed by a name column and a total column.
        /// </summary>
        void Generate_SynthesisGroupsPerTheme() {
            int col;
            int row = 0;

            // Compute the number of columns
            int columns = 0;
            foreach ( UserAnswers answers in m_result.Answers ) {
                if ( answers.Question.HasScore() ) {
                    columns++;
                }
            }

            // Two themes give four columns: group name, two themes, total.
            columns = m_result.Themes.Count;
            columns++; // group
            columns++; // total scores

            grid_results.Redim(0, columns);

            SourceGrid.Cells.Views.Cell titleModel = new SourceGrid.Cells.Views.Cell();
            titleModel.BackColor = Color.SteelBlue;
            titleModel.ForeColor = Color.White;
            titleModel.TextAlignment = DevAge.Drawing.ContentAlignment.BottomCenter;

            SourceGrid.Cells.Views.Cell fieldModel = new SourceGrid.Cells.Views.Cell();
            fieldModel.BackColor = grid_results.BackColor;

            SourceGrid.Cells.Views.Cell resultModel = new SourceGrid.Cells.Views.Cell();
            resultModel.Font = new Font(grid_results.Font, FontStyle.Bold);

            grid_results.Rows.Insert(row);

            col = 0;
            foreach ( string theme in m_result.Themes ) {
                grid_results[row, col + 1] = new SourceGrid.Cells.Cell(Utilities.Truncate(theme, 128));
                grid_results[row, col + 1].View = titleModel;
                col++;
            }

            grid_results[row, columns - 1] = new SourceGrid.Cells.Cell(Locale.GetString("AnalysisForm_Total"));
            grid_results[row, columns - 1].View = titleModel;
            row++;

            foreach ( Group group in m_result.Groups ) {
                grid_results.Rows.Insert(row);

                col = 0;
                foreach ( string theme in m_result.Themes ) {
                    grid_results[row, 0] = new SourceGrid.Cells.Cell(group.Name);
                    grid_results[row, 0].View = titleModel;
                    // Score of the group restricted to the questions of that theme.
                    grid_results[row, col + 1] = new SourceGrid.Cells.Cell(m_result.Score(theme, group));
                    col++;
                }

                grid_results[row, columns - 1] = new SourceGrid.Cells.Cell(m_result.Score(group));
                grid_results[row, columns - 1].View = resultModel;
                row++;
            }


            grid_results.AutoSizeCells();
        }

        /// <summary>
        /// Raw answer table: one row per related user, one column per answered question, whether
        /// scored or not, and no total column.
        /// </summary>
        void Generate_SPSS() {
            List<User> users = m_result.RelatedUsers();
            int col;
            int row = 0;

            // Compute the number of columns
            int columns = m_result.Answers.Count;
            columns++; // card

            grid_results.Redim(0, columns);

            SourceGrid.Cells.Views.Cell titleModel = new SourceGrid.Cells.Views.Cell();
            titleModel.BackColor = Color.SteelBlue;
            titleModel.ForeColor = Color.White;
            titleModel.TextAlignment = DevAge.Drawing.ContentAlignment.BottomCenter;

            SourceGrid.Cells.Views.Cell fieldModel = new SourceGrid.Cells.Views.Cell();
            fieldModel.BackColor = grid_results.BackColor;

            SourceGrid.Cells.Views.Cell resultModel = new SourceGrid.Cells.Views.Cell();
            resultModel.Font = new Font(grid_results.Font, FontStyle.Bold);

            grid_results.Rows.Insert(row);

            col = 0;
            foreach ( UserAnswers answers in m_result.Answers ) {
                // Column i + 1 follows the order of m_result.Answers, which the user rows repeat
                // so each answer sits under its question.
                grid_results[row, col + 1] = new SourceGrid.Cells.Cell(FindIndexForQuestionID(answers.Question.Id).ToString() + ". " + Utilities.Truncate(answers.Question.Label, 32));
                grid_results[row, col + 1].View = titleModel;
                col++;
            }

            row++;

            foreach ( User user in users ) {
                grid_results.Rows.Insert(row);

                col = 0;
                foreach ( UserAnswers answers in m_result.Answers ) {
                    grid_results[row, 0] = new SourceGrid.Cells.Cell(user.Name);
                    grid_results[row, 0].View = titleModel;
                    // Cell content is whatever Answer returns for that user and question.
                    grid_results[row, col + 1] = new SourceGrid.Cells.Cell(m_result.Answer(answers.Question, user));
                    col++;
                }

                row++;
            }

            grid_results.AutoSizeCells();
        }

        /// <summary>
        /// Any tree selection redraws; Generate itself ignores untagged parent nodes.
        /// </summary>
        private void tr_reportType_AfterSelect(object sender, TreeViewEventArgs e) {
            Generate();
        }

        /// <summary>
        /// With a drop-down list style, Text is the selected item's text, which is the stored
        /// result name used to read the file.
        /// </summary>
        private void cb_result_SelectedIndexChanged(object sender, EventArgs e) {
            LoadResult(cb_result.Text);
        }

        /// <summary>
        /// Previews the grid as currently drawn, printed through GridPrintDocumentColor so cell
        /// colors are kept.
        /// </summary>
        private void bt_print_Click(object sender, EventArgs e) {
            PrintPreviewDialog printDialog = new PrintPreviewDialog();
            GridPrintDocumentColor printDocument = new GridPrintDocumentColor(grid_results);
            // Range from (0, 0) to the last row and column covers the whole grid.
            printDocument.RangeToPrint = new SourceGrid.Range(0, 0, grid_results.Rows.Count - 1, grid_results.Columns.Count - 1);
            // Each page header shows the selected result name; the footer's bracketed tokens are
            // page placeholders for the SourceGrid printer.
            printDocument.PageHeaderText = cb_result.Text;
            printDocument.PageFooterText = "\t[PageNo] / [PageCount]";
            printDialog.Document = printDocument;
            printDialog.ShowDialog(this);
        }

        private void bt_exportToHTML_Click(object sender, EventArgs e) {
            Export(ExportType.HTML);
        }

        private void bt_exportToCSV_Click(object sender, EventArgs e) {
            Export(ExportType.CSV);
        }

        private void bt_delete_Click(object sender, EventArgs e) {
            // Deletes only after the user answers Yes in the confirmation box.
            if ( MessageBox.Show("Etes-vous certain de vouloir supprimer cette session ?", "TelnoRa", MessageBoxButtons.YesNo) == DialogResult.Yes ) {
                // Deletes the result file for the name currently selected in the combo.
                File.Delete(Utilities.GetResultsFilename(Presentation.Name, cb_result.Text));
                // Populate refills the combo and already selects and loads the first remaining
                // result when one exists.
                Populate();
                if ( cb_result.Items.Count > 0 ) {
                    cb_result.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Adds figures up across every stored result of the presentation instead of the loaded
        /// one, walking Presentation.Questions in order. The button starts hidden in the designer.
        /// </summary>
        private void bt_fusion_Click(object sender, EventArgs e) {
            int row = 0;

            // Resetting and renumbering first lets this work even when no result has been loaded.
            ResetGrid();
            InitializeQuestions();
            List<string> results = Utilities.GetResults(Presentation.Name);
            grid_results.Redim(0, 2);

            SourceGrid.Cells.Views.Cell titleModel = new SourceGrid.Cells.Views.Cell();
            titleModel.BackColor = Color.SteelBlue;
            titleModel.ForeColor = Color.White;
            titleModel.TextAlignment = DevAge.Drawing.ContentAlignment.BottomCenter;

            SourceGrid.Cells.Views.Cell captionModel = new SourceGrid.Cells.Views.Cell();
            captionModel.BackColor = grid_results.BackColor;

            SourceGrid.Cells.Views.Cell resultModel = new SourceGrid.Cells.Views.Cell();
            resultModel.Font = new Font(grid_results.Font, FontStyle.Bold);
            resultModel.BackColor = grid_results.BackColor;

            // Questions that are neither GRADE nor one of the choice types only get their title
            // row.
            foreach ( Question question in Presentation.Questions ) {
                grid_results.Rows.Insert(row);
                grid_results[row, 0] = new SourceGrid.Cells.Cell(FindIndexForQuestionID(question.Id).ToString() + ". " + Utilities.Truncate(question.Label, 128));
                grid_results[row, 0].View = titleModel;
                grid_results[row, 0].ColumnSpan = 2;
                row++;

                switch ( question.Type ) {
                    case QuestionType.GRADE:
                        {
                            grid_results.Rows.Insert(row);

                            double totalGrade = 0;
                            int countGrade = 0;

                            // Each result file is read again in full for this question, with its
                            // users read from the session recorded in that file.
                            for ( int i = 0; i < results.Count; i++ ) {
                                string result_stringDate;
                                List<UserAnswers> result_answers;
                                Utilities.Trace(results[i]);
                                string result_sessionName;
                                if ( Settings.ReadUserAnswers(Presentation, Presentation.Name, results[i], out result_sessionName, out result_stringDate, out result_answers) ) {
                                    Result tmpResult = new Result(Presentation, result_answers);
                                    AuthenticationMode authenticationMode;
                                    VoteMode voteMode;
                                    string classroomId;
                                    DeviceType remoteType;
                                    DeviceOptions options;
                                    bool backup;
                                    string backupFilename;
                             
                                    Settings.ReadUsers(result_sessionName, out tmpResult.Users, out authenticationMode, out voteMode, out classroomId, out remoteType, out options, out backup, out backupFilename);
                                    tmpResult.Questions = new List<Question>();
                                    foreach ( UserAnswers answers in tmpResult.Answers ) {
                                        tmpResult.Questions.Add(answers.Question);
                                    }
                                    // Only positive grades count toward the average. Grades 4, 0
                                    // and 5 in three results give 9 / 2 = 4.5; when no result has
                                    // a positive grade the cell shows "N/A".
                                    if ( tmpResult.Grade(question) > 0 ) {
                                        Utilities.Trace("question {0} grade {1}", question.Id, tmpResult.Grade(question));
                                        totalGrade += tmpResult.Grade(question);
                                        countGrade++;
                                    }
                                }
                            }

                            // Row label for the averaged grade.
                            grid_results[row, 0] = new SourceGrid.Cells.Cell("Note moyenne");
                            if ( countGrade > 0 ) {
                                grid_results[row, 1] = new SourceGrid.Cells.Cell(totalGrade / countGrade);
                            } else {
                                grid_results[row, 1] = new SourceGrid.Cells.Cell("N/A");
                            }
                            row++;
                        }
                        break;
                    case QuestionType.QCM:
                    case QuestionType.SORTEDQCM:
                    case QuestionType.RANK:
                        {
                            // One row per choice, its count summed across all results.
                            for ( int i = 0; i < question.Answers().Count; i++ ) {
                                int countForCurrentAnswer = 0;

                                grid_results.Rows.Insert(row);

                                // Every result file is re-read for each choice of each question,
                                // so the work grows with questions times choices times results.
                                for ( int j = 0; j < results.Count; j++ ) {
                                    string result_stringDate;
                                    List<UserAnswers> result_answers;
                                    Utilities.Trace(results[j]);
                                    string result_sessionName;
                                    if ( Settings.ReadUserAnswers(Presentation, Presentation.Name, results[j], out result_sessionName, out result_stringDate, out result_answers) ) {
                                        Result tmpResult = new Result(Presentation, result_answers);
                                        AuthenticationMode authenticationMode;
                                        VoteMode voteMode;
                                        string classroomId;
                                        DeviceType remoteType;
                                        DeviceOptions options;
                                        bool backup;
                                        string backupFilename;

                                        Settings.ReadUsers(result_sessionName, out tmpResult.Users, out authenticationMode, out voteMode, out classroomId, out remoteType, out options, out backup, out backupFilename);
                                        tmpResult.Questions = new List<Question>();
                                        foreach ( UserAnswers answers in tmpResult.Answers ) {
                                            tmpResult.Questions.Add(answers.Question);
                                        }
                                        Utilities.Trace("question {0} answer {1} countForCurrentAnswer {2}", question.Id, i + 1, tmpResult.AnswersCountForChoice(question, i + 1));
                                        // Counts for choice i + 1 add up across files: 3 in one
                                        // result and 1 in another give 4.
                                        countForCurrentAnswer += tmpResult.AnswersCountForChoice(question, i + 1);
                                    }
                                }

                                // Label built like the per-question group report: GetPrefix output
                                // plus the choice text truncated to 128 characters.
                                grid_results[row, 0] = new SourceGrid.Cells.Cell(question.GetPrefix(i + 1) + " " + Utilities.Truncate(question.Answers()[i].Label, 128));
                                grid_results[row, 1] = new SourceGrid.Cells.Cell(countForCurrentAnswer);
                                row++;
                            }
                        }
                        break;
                }
            }

            // Same column sizing as the per-question group report.
            grid_results.Columns[0].MinimalWidth = 200;
            grid_results.Columns[0].AutoSizeMode = SourceGrid.AutoSizeMode.EnableAutoSize;
            grid_results.Columns[1].MinimalWidth = 200;
            grid_results.Columns[1].AutoSizeMode = SourceGrid.AutoSizeMode.EnableAutoSize;
        }
    }
}
