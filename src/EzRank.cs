/*
 * Builds or refreshes a three-column ranking table (rank, name, score) on a PowerPoint slide for
 * one Result. The constructor stores the result, the slide and a create flag, and wraps the slide
 * in a parser that reads shape tags. Generate first simulates or clears answers if asked. It then
 * finds shapes tagged with this result's id, keeps the rank table, removes the rest, and replaces
 * the table if its size no longer fits the configured range. Finally it totals scores and response
 * times per group or user across all related questions, sorts them and writes the requested slice
 * of ranks into the table.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace TelnoRa
{
    internal class EzRank
    {
        private EzParser m_parser;
        private Microsoft.Office.Interop.PowerPoint.Slide m_slide;
        private Result m_result;
        /// <summary>
        /// When true, Generate adds a new table even if a table of the right size already exists.
        /// </summary>
        private bool m_create;
        private bool m_wasCreated;

        private Microsoft.Office.Interop.PowerPoint.Slide Slide
        {
            get
            {
                return m_slide;
            }
            set
            {
                m_slide = value;
            }
        }

        private Result Result
        {
            get
            {
                return m_result;
            }
            set
            {
                m_result = value;
            }
        }

        private bool Create
        {
            get
            {
                return m_create;
            }
            set
            {
                m_create = value;
            }
        }

        private bool WasCreated
        {
            get
            {
                return m_wasCreated;
            }
            set
            {
                m_wasCreated = value;
            }
        }

        public EzRank(Result result, Microsoft.Office.Interop.PowerPoint.Slide slide, bool create)
        {
            this.Result = result;
            this.Slide = slide;
            this.Create = create;

            this.WasCreated = false;

            m_parser = new EzParser(Slide);
        }
        /// <summary>
        /// SIMULATE fills random answers and CLEAR resets them; any other type keeps the current
        /// answers. If the result has no related questions, nothing is drawn or removed.
        /// </summary>
        public void Generate(EzResult.GenerationType type)
        {
            //Randomize answers if necessary.
            if (type == EzResult.GenerationType.SIMULATE)
            {
                this.Result.GenerateRandomAnswers();
            }
            else if (type == EzResult.GenerationType.CLEAR)
            {
                this.Result.ResetAnswers();
            }

            // The cast throws InvalidCastException if the result's options are not RankOptions.
            RankOptions resultOptions = (RankOptions)this.Result.ResultOptions;

            List<Question> relatedQuestions = this.Result.RelatedQuestions();

            if (relatedQuestions.Count > 0)
            {
                Question firstQuestion = relatedQuestions[0];

                int COL_NO = 3;
                // One data row per rank in the range. For example, RangeFrom 1 and RangeTo 10 give
                // 10 rows, and the header makes 11. A reversed range is clamped to one data row.
                int ROW_NO = resultOptions.RangeTo - resultOptions.RangeFrom + 1;

                if (ROW_NO < 1)
                    ROW_NO = 1;

                ROW_NO += 1; //Show labels.

                //Default size for a table with one user row or groups.
                Microsoft.Office.Interop.PowerPoint.Shape chart = null;

                float left = 50;
                float top = 50;

                // The default placement is at (50, 50) and three quarters of the slide size. It is
                // kept only when the slide has no question or result objects.
                float width = (0.75f * this.Slide.Application.ActivePresentation.PageSetup.SlideWidth);
                float height = (0.75f * this.Slide.Application.ActivePresentation.PageSetup.SlideHeight);

                //Find the previous chart if it exists.
                System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Shape> shapesToDelete = new System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Shape>();

                // Matches are collected first and deleted in a second loop, so the Shapes
                // collection is not changed while it is being enumerated.
                foreach (Object shape in Slide.Shapes)
                {
                    Microsoft.Office.Interop.PowerPoint.Shape s = (Microsoft.Office.Interop.PowerPoint.Shape)shape;

                    // A shape belongs to this result when its tags say RESULT with the same id. A
                    // rank-subtype shape is kept for reuse, and if there are several, the last one
                    // found wins. Any other subtype of this result is removed.
                    if (m_parser.GetType(s.Tags) == ObjectType.RESULT && m_parser.GetID(s.Tags) == this.Result.Id)
                    {
                        if (m_parser.GetResultType(s.Tags) == ResultObjectType.RANK)
                        {
                            chart = s;
                        }
                        else
                        {
                            shapesToDelete.Add(s);
                        }
                    }
                }

                foreach (Microsoft.Office.Interop.PowerPoint.Shape s in shapesToDelete)
                {
                    s.Delete();
                }

                //The default position depends on whether we do or not have Questions/Results.
                if (m_parser.HasQuestions() || m_parser.HasResults())
                {
                    // With other objects present, the table is half the slide size, with its
                    // top-left corner 50 points up and left of the centre. For a 720x540 slide
                    // this gives left 310, top 220 and a size of 360x270.
                    left = (this.Slide.Application.ActivePresentation.PageSetup.SlideWidth / 2) - 50;
                    top = (this.Slide.Application.ActivePresentation.PageSetup.SlideHeight / 2) - 50;
                    width = (this.Slide.Application.ActivePresentation.PageSetup.SlideWidth / 2);
                    height = (this.Slide.Application.ActivePresentation.PageSetup.SlideHeight / 2);
                }

                //The previous chart doesn't have a coherent number of elements, so we create a new one.
                if (chart != null && (chart.Table.Rows.Count != ROW_NO || chart.Table.Columns.Count != COL_NO))
                {
                    chart.Delete();

                    chart = null;
                }

                //Create the chart if it doesn't exist or if the user requested to create it.
                if (chart == null || this.Create == true)
                {
                    // When Create is set, the new shape replaces chart, so only this new table is
                    // filled below.
                    chart = this.Slide.Shapes.AddTable(ROW_NO, COL_NO, left, top, width, height);

                    // These tags mark the table as this result's rank object, which the tag check
                    // above looks for on later runs.
                    PowerPointHelpers.SetValueForTag(chart, "EZ_TYPE", "RESULT");
                    PowerPointHelpers.SetValueForTag(chart, "EZ_SUBTYPE", "RANK");
                    PowerPointHelpers.SetValueForTag(chart, "EZ_ID", this.Result.Id.ToString());

                    // The table appears at once with no delay when its animation step is reached.
                    chart.AnimationSettings.AdvanceMode = Microsoft.Office.Interop.PowerPoint.PpAdvanceMode.ppAdvanceOnTime;
                    chart.AnimationSettings.AdvanceTime = 0;
                    chart.AnimationSettings.EntryEffect = Microsoft.Office.Interop.PowerPoint.PpEntryEffect.ppEffectAppear;
                }


                if (chart != null)
                {
                    int row = 1;
                    // This is the unclamped range size. For a reversed range it is zero or
                    // negative, so neither loop below writes any data rows.
                    int no_items = resultOptions.RangeTo - resultOptions.RangeFrom + 1;
					
				
                    // Holds one entry per group or user, with totals over every related question.
                    // Any other RankType leaves it empty, so only the header and blank rows are
                    // shown.
                    List<UserScorePair> tableRows = new List<UserScorePair>();
                    if (resultOptions.RankType == RankOptions.ERankType.GROUPS)
                    {
                        List<Group> groups = this.Result.RelatedGroups();

                        foreach (Group group in groups)
                        {
                            int score = 0;
                            int responseTime = 0;
                            foreach (Question question in relatedQuestions)
                            {
                                score += this.Result.Score(question, group);
                                responseTime += this.Result.ResponseTime(question, group);
                            }

                            UserScorePair usp = new UserScorePair();
                            usp.Name = group.Name;
                            usp.Score = score;
                            usp.ResponseTime = responseTime;

                            tableRows.Add(usp);
                        }
                    }
                    else if (resultOptions.RankType == RankOptions.ERankType.USERS)
                    {
                        List<User> users = this.Result.RelatedUsers();

                        foreach (User user in users)
                        {
                            int score = 0;
                            int responseTime = 0;
                            foreach (Question question in relatedQuestions)
                            {
                                score += this.Result.Score(question, user);
                                responseTime += this.Result.ResponseTime(question, user);
                            }

                            UserScorePair usp = new UserScorePair();
                            // User names are resolved through the first related question.
                            usp.Name = user.DisplayName(firstQuestion);
                            usp.Score = score;
                            usp.ResponseTime = responseTime;

                            tableRows.Add(usp);
                        }
                    }

                    // Rank order is whatever UserScoreComparer yields; rank 1 is tableRows[0].
                    tableRows.Sort(new UserScoreComparer());


                    //Header.
                    chart.Table.Cell(row, 1).Shape.TextFrame.TextRange.Text = Locale.GetString("Rank_Rank");
                    chart.Table.Cell(row, 2).Shape.TextFrame.TextRange.Text = Locale.GetString("Rank_Name");
                    chart.Table.Cell(row, 3).Shape.TextFrame.TextRange.Text = Locale.GetString("Rank_Score");

                    row += 1;

                    // Every data row is blanked first, so entries from an earlier run don't remain
                    // when fewer items are now available.
                    for (int y = 0; y < no_items; y++)
                    {
                        chart.Table.Cell(row, 1).Shape.TextFrame.TextRange.Text = "";
                        chart.Table.Cell(row, 2).Shape.TextFrame.TextRange.Text = "";
                        chart.Table.Cell(row, 3).Shape.TextFrame.TextRange.Text = "";

                        row += 1;
                    }

                    //Reset row
                    row = 2;

                    // RangeFrom is a 1-based rank, and list entries are used from index RangeFrom
                    // - 1. For example, with RangeFrom 3, RangeTo 5 and 6 entries, Min(3, 4) = 3
                    // rows show ranks 3 to 5. With only 4 entries, Min(3, 2) fills ranks 3 and 4
                    // and leaves the last row blank. With fewer entries than RangeFrom, no rows
                    // are filled.
                    if (tableRows.Count >= resultOptions.RangeFrom)
                    for (int i = 0; i < Math.Min(no_items, tableRows.Count - resultOptions.RangeFrom + 1); i++)
                    {
                        string score = tableRows[resultOptions.RangeFrom + i - 1].Score.ToString();

                        if (resultOptions.ShowResponseTime)
                        {
                            // Response time is divided by 1000.0 to show seconds, so 2500 becomes
                            // "2.5 s". The decimal separator follows the current culture.
                            score = score + " (" + (tableRows[resultOptions.RangeFrom + i - 1].ResponseTime / 1000.0).ToString() + " s)";
                        }

                        // The rank shown is the absolute position i + RangeFrom, not the row
                        // index. The rank and score columns are right-aligned.
                        chart.Table.Cell(row, 1).Shape.TextFrame.TextRange.Text = (i + resultOptions.RangeFrom).ToString();
                        chart.Table.Cell(row, 1).Shape.TextFrame.TextRange.ParagraphFormat.Alignment = Microsoft.Office.Interop.PowerPoint.PpParagraphAlignment.ppAlignRight;
                        chart.Table.Cell(row, 2).Shape.TextFrame.TextRange.Text = tableRows[resultOptions.RangeFrom + i - 1].Name;
                        chart.Table.Cell(row, 3).Shape.TextFrame.TextRange.Text = score;
                        chart.Table.Cell(row, 3).Shape.TextFrame.TextRange.ParagraphFormat.Alignment = Microsoft.Office.Interop.PowerPoint.PpParagraphAlignment.ppAlignRight;

                        row += 1;
                    }
                }
            }
        }
    }
}
