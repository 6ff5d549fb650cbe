/*
 * Builds or refreshes the MS Graph pie chart that shows one Result on a PowerPoint slide. Generate
 * can first simulate or clear answers. It then scans the slide for shapes tagged with this
 * result's id, keeps one label and one sector chart, deletes the other shapes of this result, and
 * adds a new tagged chart when none was found or Create is set. It writes the total vote count
 * into the label, then fills the chart's data sheet through the Generate* method chosen by the
 * sector options; each of these turns counts into plain values or fractions with GetValue.
 * WasCreated, set in Generate, tells those methods whether to apply first-time formatting.
 */
namespace TelnoRa
{
    using System;
    using System.Collections.Generic;
    using Microsoft.CSharp.RuntimeBinder;
    using Microsoft.Office.Interop.PowerPoint;
    using PPT = Microsoft.Office.Interop.PowerPoint;
    using MSO = Microsoft.Office.Interop.Graph;
    using MSC = Microsoft.Office.Core;
    using System.Reflection;

    // Generates the pie charts of results
    internal class EzSector
    {
        /// <summary>
        /// Selects what GenerateGoodAndBadAnswers plots. GOOD_AND_BAD gives two columns holding the
        /// good and bad totals; GOOD or BAD plots one kind, split by the grouping in the sector
        /// options.
        /// </summary>
        public enum GoodOrBadType
        {
            GOOD,
            BAD,
            GOOD_AND_BAD
        }

        /// <summary>
        /// The slide that is scanned and drawn on; its presentation's page size sets the chart
        /// placement.
        /// </summary>
        private Slide m_slide;
        private Slide Slide { get { return m_slide; } set { m_slide = value; } }

        /// <summary>
        /// Supplies the id used to match shapes, the answers and scores, and the SectorOptions that
        /// choose the chart content.
        /// </summary>
        private Result m_result;
        private Result Result { get { return m_result; } set { m_result = value; } }

        /// <summary>
        /// When true, Generate adds a new chart even if a matching sector chart is already on the
        /// slide.
        /// </summary>
        private bool m_create;
        private bool Create { get { return m_create; } set { m_create = value; } }

        /// <summary>
        /// Set only by Generate when it adds a chart in this call. It gates the first-time
        /// formatting, so charts already on the slide keep their type, legend and styling.
        /// </summary>
        private bool m_wasCreated;
        private bool WasCreated { get { return m_wasCreated; } set { m_wasCreated = value; } }

        /// <summary>
        /// Queried with each shape's Tags during the scan, and through HasQuestions and HasResults
        /// about the slide it was built with.
        /// </summary>
        private EzParser m_parser;

        public EzSector(Result result, Slide slide, bool create)
        {
            this.Result = result;
            this.Slide = slide;
            this.Create = create;
            this.WasCreated = false;
            m_parser = new EzParser(this.Slide);
        }

        /**
          Generates all questions on a slide.
        */
        public void Generate(EzResult.GenerationType type)
        {
            // SIMULATE and CLEAR change the Result's answers before anything is drawn, so the
            // label and chart below reflect the new data; any other type draws the stored answers.
            if (type == EzResult.GenerationType.SIMULATE)
            {
                this.Result.GenerateRandomAnswers();
            }
            else if (type == EzResult.GenerationType.CLEAR)
            {
                this.Result.ResetAnswers();
            }

            Microsoft.Office.Interop.PowerPoint.Shape labelShape = null;
            Microsoft.Office.Interop.PowerPoint.Shape graphShape = null;

            // Default placement is 50 points from the top left at 75% of the slide size; on a 720
            // by 540 slide the chart is 540 by 405.
            float oleLeft = 50f;
            float oleTop = 50f;
            float oleWidth = 0.75f * this.Slide.Application.ActivePresentation.PageSetup.SlideWidth;
            float oleHeight = 0.75f * this.Slide.Application.ActivePresentation.PageSetup.SlideHeight;

            List<Microsoft.Office.Interop.PowerPoint.Shape> shapesToDelete = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
            // Only shapes tagged as a result with this Result's Id are considered. A label is
            // kept, and a graph is kept only if its graph type is SECTOR. Any other such shape,
            // including a chart of another type, is queued for deletion. If several shapes match,
            // the last one found is used.
            foreach (object shapeObj in this.Slide.Shapes)
            {
                Microsoft.Office.Interop.PowerPoint.Shape shape = (Microsoft.Office.Interop.PowerPoint.Shape)shapeObj;
                if (m_parser.GetType(shape.Tags) == ObjectType.RESULT && m_parser.GetID(shape.Tags) == this.Result.Id)
                {
                    if (m_parser.GetResultType(shape.Tags) == ResultObjectType.LABEL)
                    {
                        labelShape = shape;
                    }
                    else if (m_parser.GetResultType(shape.Tags) == ResultObjectType.GRAPH)
                    {
                        if (m_parser.GetGraphType(shape.Tags) == GraphType.SECTOR)
                        {
                            graphShape = shape;
                        }
                        else
                        {
                            shapesToDelete.Add(shape);
                        }
                    }
                    else
                    {
                        shapesToDelete.Add(shape);
                    }
                }
            }

            // Deletion runs after the scan so the Shapes collection is not modified while it is
            // being enumerated.
            foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapesToDelete)
            {
                shape.Delete();
            }

            // When the slide has questions or results, the chart takes half the slide size and
            // starts 50 points left of and above the centre. On a 720 by 540 slide that is left
            // 310, top 220 (230 after the +10 below), size 360 by 270.
            if (m_parser.HasQuestions() || m_parser.HasResults())
            {
                oleLeft = this.Slide.Application.ActivePresentation.PageSetup.SlideWidth / 2f - 50f;
                oleTop = this.Slide.Application.ActivePresentation.PageSetup.SlideHeight / 2f - 50f;
                oleWidth = this.Slide.Application.ActivePresentation.PageSetup.SlideWidth / 2f;
                oleHeight = this.Slide.Application.ActivePresentation.PageSetup.SlideHeight / 2f;
            }

            // A new chart is added when no sector chart was found, or always when Create is set;
            // graphShape then refers to the new chart.
            if (graphShape == null || Create)
            {
                graphShape = this.Slide.Shapes.AddOLEObject(oleLeft, oleTop + 10, oleWidth, oleHeight, "MSGraph.Chart", "", MSC.MsoTriState.msoFalse, "", 0, "", MSC.MsoTriState.msoFalse);
                // Tags mark the new shape as a sector graph result carrying this Result's Id.
                PowerPointHelpers.SetValueForTag(graphShape, "EZ_TYPE", "RESULT");
                PowerPointHelpers.SetValueForTag(graphShape, "EZ_SUBTYPE", "GRAPH");
                PowerPointHelpers.SetValueForTag(graphShape, "EZ_GRAPHTYPE", "SECTOR");
                PowerPointHelpers.SetValueForTag(graphShape, "EZ_ID", this.Result.Id.ToString());
                // Entry effect Appear, advancing on time after 0 seconds, so the chart shows
                // without an extra click.
                graphShape.AnimationSettings.AdvanceMode = PpAdvanceMode.ppAdvanceOnTime;
                graphShape.AnimationSettings.AdvanceTime = 0;
                graphShape.AnimationSettings.EntryEffect = PpEntryEffect.ppEffectAppear;
                this.WasCreated = true;
            }

            // Generates value shape
            int cpt = 0;
            // The label shows the sum of VotesCount over all related questions; for example 12 and
            // 8 votes give 20. It is written only if a label shape exists, because no label is
            // created here.
            foreach (Question question in this.Result.RelatedQuestions())
            {
                cpt += this.Result.VotesCount(question);
            }
            if (labelShape != null)
            {
                labelShape.TextFrame.TextRange.Text = cpt.ToString();
            }

            // Generates graph shape
            if (graphShape != null)
            {
                MSO.Chart activeChart = (MSO.Chart)graphShape.OLEFormat.Object;
                // Pie type, legend, title, no plot-area border and value data labels on the first
                // series are set only on a chart added in this call.
                if (this.WasCreated)
                {
                    activeChart.ChartType = MSO.XlChartType.xlPie;
                    activeChart.HasLegend = true;
                    activeChart.HasTitle = true;
                    activeChart.PlotArea.Border.LineStyle = MSO.XlLineStyle.xlLineStyleNone;

                    MSO.Series series1 = (MSO.Series)activeChart.SeriesCollection(1);
                    series1.ApplyDataLabels(
                        MSO.XlDataLabelsType.xlDataLabelsShowValue,
                        Missing.Value,
                        Missing.Value,
                        Missing.Value,
                        Missing.Value,
                        Missing.Value,
                        Missing.Value,
                        Missing.Value,
                        Missing.Value,
                        Missing.Value
                        );
                }

                // ResultOptions must be a SectorOptions or this cast throws InvalidCastException.
                // A RepartitionType not listed leaves the data sheet as it was.
                switch (((SectorOptions)this.Result.ResultOptions).RepartitionType)
                {
                    case SectorOptions.ERepartitionType.OCCURRENCES_PER_ANSWER:
                        GenerateOccurrencesPerAnswer(activeChart);
                        break;
                    case SectorOptions.ERepartitionType.GOOD_AND_BAD_ANSWERS:
                        GenerateGoodAndBadAnswers(activeChart, GoodOrBadType.GOOD_AND_BAD);
                        break;
                    case SectorOptions.ERepartitionType.GOOD_ANSWERS:
                        GenerateGoodAndBadAnswers(activeChart, GoodOrBadType.GOOD);
                        break;
                    case SectorOptions.ERepartitionType.BAD_ANSWERS:
                        GenerateGoodAndBadAnswers(activeChart, GoodOrBadType.BAD);
                        break;
                    case SectorOptions.ERepartitionType.SCORES:
                        GenerateScores(activeChart);
                        break;
                }

                // Deactivate chart object so that data sheet is really hidden.
                activeChart.Activate();
                // Update pushes the data sheet into the embedded chart before Quit closes the
                // Graph application.
                activeChart.Application.Update();
                activeChart.Application.Quit();
            }
        }

        /**
          According to the value type, returns the count value or percentage.
          \param type value type.
          \param count count value.
          \param total percentage reference.
          \return the count or percentage.
        */
        public double GetValue(SectorOptions.EValueType type, int count, int total = -1)
        {
            // VALUE, or a total of -1 (the default), returns count unchanged. PERCENTAGE returns a
            // fraction, not a percent: 3 of 12 gives 0.25, shown as 25% by the "###%" number
            // format the callers set. A zero or negative total other than -1, or any other value
            // type, gives 0.
            if (type == SectorOptions.EValueType.VALUE || total == -1)
            {
                return count;
            }
            else if (type == SectorOptions.EValueType.PERCENTAGE)
            {
                if (total > 0)
                {
                    return ((double)count / (double)total);
                }
            }
            return 0;
        }

        /**
          Generates chart data sheet for occurrences per answer.
          \param chartObj a Graph chart object.
        */
        public void GenerateOccurrencesPerAnswer(MSO.Chart chartObj)
        {
            SectorOptions options = (SectorOptions)this.Result.ResultOptions;

            // Every related question must have as many answers as the first, because answer labels
            // and choice numbers come from the first question. On a mismatch the method returns
            // before touching the title or data sheet, so the previous chart data stays.
            bool haveAllSameAnswerCount = true;
            List<Question> questions = this.Result.RelatedQuestions();

            // Nothing to generate without questions
            if (questions.Count == 0)
                return;

            Question question = questions[0];
            int ansCount = question.Answers().Count;

            int globalVoteCount = 0;
            foreach (Question q in questions)
            {
                globalVoteCount += this.Result.VotesCount(q);
                if (q.Answers().Count != question.Answers().Count)
                {
                    haveAllSameAnswerCount = false;
                    break;
                }
            }

            if (!haveAllSameAnswerCount)
            {
                return;
            }

            // Prepares data sheet
            if (chartObj.HasTitle)
            {
                // Titles are cut to 128 characters by Utilities.Truncate, answer labels below to
                // 256, and question and theme labels elsewhere to 64.
                chartObj.ChartTitle.Text = Utilities.Truncate(this.Result.GetLabel(), 128);
            }

            // All Generate* methods use this data sheet layout: row 1 holds category labels from
            // column 2 onward, row 2 holds the values, and column 1 stays empty. Clearing first
            // drops columns left over from an earlier, longer series.
            MSO.Range range = chartObj.Application.DataSheet.Cells;
            range.ClearContents();

            QuestionRepartitionType questionType = this.Result.QuestionRepartitionType;
            UserRepartitionType userType = this.Result.UserRepartitionType;
            // Choices are numbered from 1, so answer index i goes to column i + 2 and is counted
            // as choice i + 1. The percentage total is the sum of AnswersCount over all questions.
            // For example, two questions with 10 answers each, where choice 2 was picked 4 and 6
            // times, give 10 / 20 = 0.5.
            for (int ansIndex = 0; ansIndex < ansCount; ansIndex++)
            {
                range[1, (ansIndex + 1) + 1] = Utilities.Truncate(question.GetPrefix(ansIndex + 1) + " " + question.Answers()[ansIndex].Label, 256);
                int countVote = 0;
                int localVoteCount = 0;
                foreach (Question q in questions)
                {
                    localVoteCount += this.Result.AnswersCount(q);
                }
                foreach (Question q in questions)
                {
                    countVote += this.Result.AnswersCountForChoice(q, ansIndex + 1);
                }
                range[2, (ansIndex + 1) + 1] = GetValue(options.ValueType, countVote, localVoteCount);
            }

            range.NumberFormat = (options.ValueType == SectorOptions.EValueType.PERCENTAGE) ? "###%" : "###";
        }

        /**
          Generates chart data sheet for good or bad answers repartition.
          \param chartObj a Graph chart object.
          \param type one of GoodOrBadType.
        */
        public void GenerateGoodAndBadAnswers(MSO.Chart chartObj, GoodOrBadType type)
        {
            SectorOptions options = (SectorOptions)this.Result.ResultOptions;

            List<Question> questions = this.Result.RelatedQuestions();

            // Nothing to generate without questions
            if (questions.Count == 0)
                return;

            Question question = questions[0];

            // Counts all votes
            int globalVoteCount = 0;
            // Every percentage in this method divides by this total of votes over all related
            // questions, whichever grouping is chosen. Per-question, per-user or per-group shares
            // are therefore all relative to all votes.
            foreach (Question q in questions)
            {
                globalVoteCount += this.Result.VotesCount(q);
            }

            // A chart added in this call gets no legend; a chart already on the slide keeps its
            // legend setting.
            if (this.WasCreated)
            {
                chartObj.HasLegend = false;
                chartObj.HasTitle = true;
            }

            if (chartObj.HasTitle)
            {
                chartObj.ChartTitle.Text = Utilities.Truncate(this.Result.GetLabel(), 128);
            }

            // Prepares data sheet
            MSO.Range range = chartObj.Application.DataSheet.Cells;
            range.ClearContents();

            // Only questions for which HasGoodOrBadAnswers is true add to the counts. For example,
            // 7 good and 3 bad out of 10 votes give 0.7 and 0.3 in percentage mode.
            if (type == GoodOrBadType.GOOD_AND_BAD)
            {
                int goodCount = 0;
                int badCount = 0;
                range[1, 2] = Locale.GetString("Sector_Good");
                range[1, 3] = Locale.GetString("Sector_Bad");
                foreach (Question q in questions)
                {
                    if (q.HasGoodOrBadAnswers())
                    {
                        goodCount += this.Result.GoodAnswers(q);
                        badCount += this.Result.BadAnswers(q);
                    }
                }
                range[2, 2] = GetValue(options.ValueType, goodCount, globalVoteCount);
                range[2, 3] = GetValue(options.ValueType, badCount, globalVoteCount);
            }
            else
            {
                // For GOOD or BAD, the grouping in the options picks the columns; a GroupType
                // other than these two leaves only the cleared sheet and the title.
                if (options.GroupType == SectorOptions.EGroupType.QUESTIONS_OR_THEMES)
                {
                    switch (this.Result.QuestionRepartitionType)
                    {
                        case QuestionRepartitionType.REPARTITION_TOTAL:
                            {
                                int cpt = 0;
                                range[1, 2] = (type == GoodOrBadType.GOOD) ? Locale.GetString("Sector_Good") : Locale.GetString("Sector_Bad");
                                foreach (Question q in questions)
                                {
                                    if (q.HasGoodOrBadAnswers())
                                    {
                                        cpt += (type == GoodOrBadType.GOOD) ? this.Result.GoodAnswers(q) : this.Result.BadAnswers(q);
                                    }
                                }
                                range[2, 2] = GetValue(options.ValueType, cpt, globalVoteCount);
                                break;
                            }
                        case QuestionRepartitionType.REPARTITION_QUESTION:
                            {
                                // Every question gets a column, which holds 0 when the question
                                // has no good or bad answers.
                                for (int i = 0; i < questions.Count; i++)
                                {
                                    int cpt = 0;
                                    Question q = questions[i];
                                    range[1, (i + 1) + 1] = Utilities.Truncate(q.Label, 64);
                                    if (q.HasGoodOrBadAnswers())
                                    {
                                        cpt = (type == GoodOrBadType.GOOD) ? this.Result.GoodAnswers(q) : this.Result.BadAnswers(q);
                                    }
                                    range[2, (i + 1) + 1] = GetValue(options.ValueType, cpt, globalVoteCount);
                                }
                                break;
                            }
                        case QuestionRepartitionType.REPARTITION_THEME:
                            {
                                int i = 0;
                                // Each theme's count sums over Result.QuestionsWithTheme(theme),
                                // and the columns follow the order of Result.Themes.
                                foreach (String theme in this.Result.Themes)
                                {
                                    int cpt = 0;
                                    List<Question> themeQuestions = this.Result.QuestionsWithTheme(theme);
                                    foreach (Question q in themeQuestions)
                                    {
                                        if (q.HasGoodOrBadAnswers())
                                        {
                                            cpt += (type == GoodOrBadType.GOOD) ? this.Result.GoodAnswers(q) : this.Result.BadAnswers(q);
                                        }
                                    }
                                    range[1, (i + 1) + 1] = Utilities.Truncate(theme, 64);
                                    range[2, (i + 1) + 1] = GetValue(options.ValueType, cpt, globalVoteCount);
                                    i++;
                                }
                                break;
                            }
                    }
                }
                else if (options.GroupType == SectorOptions.EGroupType.USERS_OR_GROUPS)
                {
                    switch (this.Result.UserRepartitionType)
                    {
                        // The USERS_OR_GROUPS total is computed the same way as the question total
                        // above, summing over all related questions.
                        case UserRepartitionType.REPARTITION_TOTAL:
                            {
                                int cpt = 0;
                                range[1, 2] = (type == GoodOrBadType.GOOD) ? Locale.GetString("Sector_Good") : Locale.GetString("Sector_Bad");
                                foreach (Question q in questions)
                                {
                                    if (q.HasGoodOrBadAnswers())
                                    {
                                        cpt += (type == GoodOrBadType.GOOD) ? this.Result.GoodAnswers(q) : this.Result.BadAnswers(q);
                                    }
                                }
                                range[2, 2] = GetValue(options.ValueType, cpt, globalVoteCount);
                                break;
                            }
                        case UserRepartitionType.REPARTITION_USER:
                            {
                                int i = 0;
                                // For each user, good or bad answers are summed over all related
                                // questions; the column label is the user's DisplayName for the
                                // first question.
                                List<User> users = this.Result.RelatedUsers();
                                foreach (User user in users)
                                {
                                    int cpt = 0;
                                    foreach (Question q in questions)
                                    {
                                        if (q.HasGoodOrBadAnswers())
                                        {
                                            cpt += (type == GoodOrBadType.GOOD) ? this.Result.GoodAnswers(q, user) : this.Result.BadAnswers(q, user);
                                        }
                                    }
                                    range[1, (i + 1) + 1] = user.DisplayName(question);
                                    range[2, (i + 1) + 1] = GetValue(options.ValueType, cpt, globalVoteCount);
                                    i++;
                                }
                                break;
                            }
                        case UserRepartitionType.REPARTITION_GROUP:
                            {
                                int i = 0;
                                // A group's count adds up, for each of its users, the counts over
                                // all related questions.
                                foreach (Group group in this.Result.Groups)
                                {
                                    int cpt = 0;
                                    List<User> users = this.Result.UsersFromGroup(group);
                                    foreach (User user in users)
                                    {
                                        foreach (Question q in questions)
                                        {
                                            if (q.HasGoodOrBadAnswers())
                                            {
                                                cpt += (type == GoodOrBadType.GOOD) ? this.Result.GoodAnswers(q, user) : this.Result.BadAnswers(q, user);
                                            }
                                        }
                                    }
                                    // Group columns follow the order of Result.Groups and are
                                    // labelled with each group's Name.
                                    range[1, (i + 1) + 1] = group.Name;
                                    range[2, (i + 1) + 1] = GetValue(options.ValueType, cpt, globalVoteCount);
                                    i++;
                                }
                                break;
                            }
                    }
                }
            }

            // "###%" shows GetValue's fractions as percents; in value mode the counts show as
            // whole numbers.
            range.NumberFormat = (options.ValueType == SectorOptions.EValueType.PERCENTAGE) ? "###%" : "###";
        }

        /**
          Generates chart data sheet for scores.
          \param chartObj a Graph chart object.
        */
        public void GenerateScores(MSO.Chart chartObj)
        {
            SectorOptions options = (SectorOptions)this.Result.ResultOptions;

            List<Question> questions = this.Result.RelatedQuestions();

            // Nothing to generate without questions
            if (questions.Count == 0)
                return;

            // The first question is used only as the argument to DisplayName in the per-user
            // columns.
            Question question = questions[0];

            // Counts all votes
            int globalVoteCount = 0;
            foreach (Question q in questions)
            {
                globalVoteCount += this.Result.VotesCount(q);
            }

            // Only the title is forced on for a new chart; legend and other settings stay as
            // Generate set them.
            if (this.WasCreated)
            {
                chartObj.HasTitle = true;
            }

            if (chartObj.HasTitle)
            {
                chartObj.ChartTitle.Text = Utilities.Truncate(this.Result.GetLabel(), 128);
            }

            // Prepares data sheet
            MSO.Range range = chartObj.Application.DataSheet.Cells;
            range.ClearContents();

            if (options.GroupType == SectorOptions.EGroupType.QUESTIONS_OR_THEMES)
            {
                switch (this.Result.QuestionRepartitionType)
                {
                    // In percentage mode the total column is Score() divided by itself, so it
                    // shows 100%, or 0 when the score is 0. A score of exactly -1 hits the
                    // default-total check and is returned as it is.
                    case QuestionRepartitionType.REPARTITION_TOTAL:
                        {
                            range[1, 2] = Locale.GetString("Sector_Score");
                            range[2, 2] = GetValue(options.ValueType, this.Result.Score(), this.Result.Score());
                            break;
                        }
                    case QuestionRepartitionType.REPARTITION_QUESTION:
                        {
                            for (int i = 0; i < questions.Count; i++)
                            {
                                Question q = questions[i];
                                range[1, (i + 1) + 1] = Utilities.Truncate(q.Label, 64);
                                // Each question's share is its Score(q) over the overall Score();
                                // for example 10 of 40 gives 0.25.
                                range[2, (i + 1) + 1] = GetValue(options.ValueType, this.Result.Score(q), this.Result.Score());
                            }
                            break;
                        }
                    case QuestionRepartitionType.REPARTITION_THEME:
                        {
                            int i = 0;
                            foreach (String theme in this.Result.Themes)
                            {
                                // Theme scores sum Score(q) over Result.QuestionsWithTheme(theme)
                                // and are still divided by the overall Score().
                                int cpt = 0;
                                List<Question> themeQuestions = this.Result.QuestionsWithTheme(theme);
                                foreach (Question q in themeQuestions)
                                {
                                    cpt += this.Result.Score(q);
                                }
                                range[1, (i + 1) + 1] = Utilities.Truncate(theme, 64);
                                range[2, (i + 1) + 1] = GetValue(options.ValueType, cpt, this.Result.Score());
                                i++;
                            }
                            break;
                        }
                }
            }
            else if (options.GroupType == SectorOptions.EGroupType.USERS_OR_GROUPS)
            {
                switch (this.Result.UserRepartitionType)
                {
                    case UserRepartitionType.REPARTITION_TOTAL:
                        {
                            range[1, 2] = Locale.GetString("Sector_Score");
                            range[2, 2] = GetValue(options.ValueType, this.Result.Score(), this.Result.Score());
                            break;
                        }
                    case UserRepartitionType.REPARTITION_USER:
                        {
                            int i = 0;
                            List<User> users = this.Result.RelatedUsers();
                            // A user's score sums Score(q, user) over the related questions; the
                            // label is the user's DisplayName for the first question.
                            foreach (User user in users)
                            {
                                int cpt = 0;
                                foreach (Question q in questions)
                                {
                                    cpt += this.Result.Score(q, user);
                                }
                                range[1, (i + 1) + 1] = user.DisplayName(question);
                                range[2, (i + 1) + 1] = GetValue(options.ValueType, cpt, this.Result.Score());
                                i++;
                            }
                            break;
                        }
                    case UserRepartitionType.REPARTITION_GROUP:
                        {
                            int i = 0;
                            // Group scores add Score(q, user) for every user of the group and
                            // every related question.
                            foreach (Group group in this.Result.Groups)
                            {
                                int cpt = 0;
                                List<User> users = this.Result.UsersFromGroup(group);
                                foreach (User user in users)
                                {
                                    foreach (Question q in questions)
                                    {
                                        cpt += this.Result.Score(q, user);
                                    }
                                }
                                range[1, (i + 1) + 1] = group.Name;
                                range[2, (i + 1) + 1] = GetValue(options.ValueType, cpt, this.Result.Score());
                                i++;
                            }
                            break;
                        }
                }
            }

            range.NumberFormat = (options.ValueType == SectorOptions.EValueType.PERCENTAGE) ? "###%" : "###";
        }
    }
}
