/*
 * Builds or refreshes a histogram chart on a PowerPoint slide for one poll result, using an
 * embedded MS Graph chart whose datasheet is filled from the result's vote, score or grade data.
 * Generate finds this result's shapes by their tags and deletes the ones it does not reuse. It
 * then creates the chart when needed and dispatches on the histogram options to one of four
 * Generate* methods that write the datasheet. In that datasheet, row 1 holds the category names
 * from column 2, column 1 holds the series names from row 2, and each value goes in the cell where
 * the two meet. WasCreated is set in Generate before the dispatch and then read by those methods,
 * so they apply chart formatting only to a freshly added chart.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using pp = Microsoft.Office.Interop.PowerPoint;
using graph = Microsoft.Office.Interop.Graph;
using msoCore = Microsoft.Office.Core;

namespace TelnoRa
{
	/// <summary>
	/// An instance is bound to one result and one slide. Generate can run on it repeatedly, and
	/// each run rewrites the chart datasheet.
	/// </summary>
	class EzHistogram
	{
		/// <summary>
		/// Built from the same slide in the constructor. It reads shape tags to find this result's
		/// label and chart, and tells Generate whether the slide also holds question or result
		/// objects, which changes the chart layout.
		/// </summary>
		private EzParser m_parser;

		private pp.Slide Slide
		{
			get;
			set;
		}

		private Result Result 
		{
			get;
			set;
		}

		/// <summary>
		/// When true, Generate adds a new chart even if a tagged histogram shape already exists on
		/// the slide.
		/// </summary>
		private bool Create
		{
			get;
			set;
		}

		/// <summary>
		/// Starts false and is set to true only in Generate, once a chart shape has been added. The
		/// Generate* methods read it so that chart type, axis order, legend, title and data labels
		/// are set only on a new chart. An existing chart keeps its own settings and only gets
		/// fresh data. Nothing shown sets it back to false, so later calls on the same instance
		/// still see true.
		/// </summary>
		private bool WasCreated 
		{ 
			get; 
			set; 
		}

		/// <summary>
		/// Stores the inputs and creates the tag parser for the slide. No slide shapes are touched
		/// until Generate runs.
		/// </summary>
		public EzHistogram(Result result, pp.Slide slide, bool create)
		{
			Result = result;
			Slide = slide;
			Create = create;
			WasCreated = false;
			m_parser = new EzParser(Slide);
		}

		/// <summary>
		/// SIMULATE and CLEAR change the result's answers before any chart data is computed, so the
		/// chart shows the simulated or reset state. Any other generation type redraws from the
		/// current answers.
		/// </summary>
		public void Generate(EzResult.GenerationType type)
		{
			if (type == EzResult.GenerationType.SIMULATE)
			{
				Result.GenerateRandomAnswers();
			}
			else if (type == EzResult.GenerationType.CLEAR)
			{
				Result.ResetAnswers();
			}

			pp.Shape label = null;
			pp.Shape histo = null;
			// Default chart box: a 50-point offset and three quarters of the slide size. On a 720
			// by 540 slide that gives a 540 by 405 chart.
			float X = 50;
			float Y = 50;
			float W = 0.75f * Slide.Application.ActivePresentation.PageSetup.SlideWidth;
			float H = 0.75f * Slide.Application.ActivePresentation.PageSetup.SlideHeight;
			List<pp.Shape> shapes = new List<pp.Shape>();
			// Sorts this result's tagged shapes into three groups. The label and the histogram
			// chart are kept for reuse. Every other shape for this result, including graphs of
			// other graph types, goes into the delete list.
			foreach (pp.Shape shape in Slide.Shapes)
			{
				// A shape belongs to this result only when both its object type tag and its id tag
				// match. Shapes of other results on the same slide are left alone.
				if (m_parser.GetType(shape.Tags) == ObjectType.RESULT 
					&& m_parser.GetID(shape.Tags) == Result.Id)
				{
					if (m_parser.GetResultType(shape.Tags) == ResultObjectType.LABEL)
					{
						label = shape;
					}
					else if (m_parser.GetResultType(shape.Tags) == ResultObjectType.GRAPH)
					{
						if (m_parser.GetGraphType(shape.Tags) == GraphType.HISTOGRAM)
						{
							histo = shape;
						}
						else
						{
							shapes.Add(shape);
						}
					}
					else
					{
						shapes.Add(shape);
					}
				}
			}

			// Remove old stuff
			foreach (pp.Shape shape in shapes)
			{
				// Deletion runs after the scan so the slide's shape collection does not change
				// while it is being enumerated.
				shape.Delete();
			}

			// When the slide also holds question or result objects, the chart moves toward the
			// centre at half the slide size. On a 720 by 540 slide: X = 310, Y = 220, W = 360, H =
			// 270.
			if (m_parser.HasQuestions() || m_parser.HasResults())
			{
				X = Slide.Application.ActivePresentation.PageSetup.SlideWidth / 2.0f - 50;
				Y = Slide.Application.ActivePresentation.PageSetup.SlideHeight / 2.0f - 50;
				W = Slide.Application.ActivePresentation.PageSetup.SlideWidth / 2.0f;
				H = Slide.Application.ActivePresentation.PageSetup.SlideHeight / 2.0f;
			}

			// A new MS Graph OLE chart is added when no tagged histogram was found, or when Create
			// forces it. It sits 10 points below Y.
			if (histo == null || Create)
			{
				histo = Slide.Shapes.AddOLEObject(X, Y + 10, W, H, "MSGraph.Chart");
				// These four tags are what the scan above matches on a later call. They let the
				// next Generate find and reuse this chart instead of adding another one.
				PowerPointHelpers.SetValueForTag(histo, "EZ_TYPE", "RESULT");
				PowerPointHelpers.SetValueForTag(histo, "EZ_SUBTYPE", "GRAPH");
				PowerPointHelpers.SetValueForTag(histo, "EZ_GRAPHTYPE", "HISTOGRAM");
				PowerPointHelpers.SetValueForTag(histo, "EZ_ID", Result.Id.ToString());
				// Makes the chart appear with no delay when the slide is shown.
				histo.AnimationSettings.AdvanceMode = pp.PpAdvanceMode.ppAdvanceOnTime;
				histo.AnimationSettings.AdvanceTime = 0.0f;
				histo.AnimationSettings.EntryEffect = pp.PpEntryEffect.ppEffectAppear;
				WasCreated = true;
			}

			// Total votes across every related question. It is used only for the label text, not
			// for the chart data.
			int total = 0;
			var Questions = Result.RelatedQuestions();
			foreach (Question q in Questions)
			{
				total += Result.VotesCount(q);
			}

			// The label shape, if one was found, shows the vote total as plain digits.
			if (label != null)
			{
				label.TextFrame.TextRange.Text = total.ToString();
			}
			if (histo != null)
			{
				// The OLE object must be an MS Graph chart for this cast to succeed. All further
				// chart and datasheet access goes through it.
				var chartObj = (graph.Chart)(histo.OLEFormat.Object);
				// One-time formatting for a new chart: clustered 3D bars and no plot area border.
				if (WasCreated)
				{
					chartObj.ChartType = graph.XlChartType.xl3DBarClustered;
					graph.Axis xAxis = chartObj.Axes(graph.XlAxisType.xlCategory, graph.XlAxisGroup.xlPrimary);
					// Bar charts draw the first category at the bottom. Reversing the category
					// axis puts the first answer at the top.
					xAxis.ReversePlotOrder = true;
					chartObj.PlotArea.Border.LineStyle = graph.XlLineStyle.xlLineStyleNone;
				}

				// The cast needs ResultOptions to be a HistogramOptions, or it throws
				// InvalidCastException. A repartition type not listed here leaves the datasheet as
				// it was.
				switch (((HistogramOptions)(this.Result.ResultOptions)).RepartitionType)
				{
					case HistogramOptions.ERepartitionType.OCCURRENCES_PER_ANSWER:
						this.GenerateOccurrencesPerAnswer(chartObj, false);
						break;

					case HistogramOptions.ERepartitionType.OCCURRENCES_PER_ANSWER_SORTED:
						this.GenerateOccurrencesPerAnswer(chartObj, true);
						break;

					case HistogramOptions.ERepartitionType.GOOD_ANSWERS:
						this.GenerateGoodAndBadAnswers(chartObj, GoodOrBadType.GOOD);
						break;

					case HistogramOptions.ERepartitionType.BAD_ANSWERS:
						this.GenerateGoodAndBadAnswers(chartObj, GoodOrBadType.BAD);
						break;
					
					case HistogramOptions.ERepartitionType.GOOD_AND_BAD_ANSWERS:
						this.GenerateGoodAndBadAnswers(chartObj, GoodOrBadType.GOOD_AND_BAD);
						break;
					
					case HistogramOptions.ERepartitionType.SCORES:
						this.GenerateScores(chartObj);
						break;
					
					case HistogramOptions.ERepartitionType.GRADES:
						this.GenerateGrades(chartObj);
						break;
				}

				// Value labels are added only to a new chart. SeriesCollection is 1-based, hence i
				// + 1.
				if (WasCreated)
				{
					graph.SeriesCollection sc = chartObj.SeriesCollection();
					for (int i = 0; i < sc.Count; i++)
					{
						graph.Series serie = chartObj.SeriesCollection(i + 1);
						serie.ApplyDataLabels(graph.XlDataLabelsType.xlDataLabelsShowValue);
					}
				}
				
				// Activating and updating pushes the new datasheet into the embedded object on the
				// slide. Quit then closes the MS Graph application that the activation opened.
				chartObj.Activate();
				chartObj.Application.Update();
				chartObj.Application.Quit();
			}
		}

		/// <summary>
		/// One x-axis category for the good/bad histogram: its display label and whether it counts
		/// good or bad answers.
		/// </summary>
		public struct CategoryType
		{
			public string label;
			public GoodOrBadType type;
		}

		/// <summary>
		/// Chooses which categories GenerateGoodAndBadAnswers builds: one for GOOD, one for BAD, or
		/// two for GOOD_AND_BAD.
		/// </summary>
		public enum GoodOrBadType
		{
			GOOD,
			BAD,
			GOOD_AND_BAD
		}

		/// <summary>
		/// A total of -1, or the VALUE type, returns the raw count. PERCENTAGE returns a
		/// fraction, so 3 of 12 gives 0.25, which the "###%" format shows as 25%. A total of 0 or
		/// less gives 0.
		/// </summary>
		public double GetValue(HistogramOptions.EValueType type, int count, int total = -1)
		{
			if (type == HistogramOptions.EValueType.VALUE || total == -1)
				return count;
			else if (type == HistogramOptions.EValueType.PERCENTAGE && total > 0)
				return 1.0 * count / total;
			return 0.0;
		}
		
		/// <summary>
		/// Draws one category per answer of the first question and adds up counts for the same
		/// answer index across all related questions. When sortedByOccurrences is true it builds a
		/// single series ordered by count. Otherwise it builds one series per question, theme, user
		/// or group, depending on the options.
		/// </summary>
		public void GenerateOccurrencesPerAnswer(graph.Chart chartObj, bool sortedByOccurrences)
		{
			var ropt = (this.Result.ResultOptions as HistogramOptions);
			bool sameAnswerNumber = true;
			var Questions = this.Result.RelatedQuestions();

			// With no related questions the method returns before the datasheet is cleared, so the
			// chart keeps its previous data.
			if (Questions.Count == 0)
				return;

			var firstQuestion = Questions[0];

			int answerCount = firstQuestion.Answers().Count;

			// Check if all questions have the same answer number
			int total = 0;
			int repartitionCount = 0;
			foreach (Question q in Questions)
			{
				total += this.Result.VotesCount(q);
				// Answer index i is added up across questions, so every question must have as many
				// answers as the first one. On the first mismatch the method returns before
				// clearing the datasheet.
				if (q.Answers().Count != firstQuestion.Answers().Count)
				{
					sameAnswerNumber = false;
					break;
				}
			}

			if (!sameAnswerNumber)
			{
				return;
			}

			// A new chart starts with no legend and with a title. An existing chart gets a new
			// title text only if its title is still shown.
			if (WasCreated)
			{
				chartObj.HasLegend = false;
				chartObj.HasTitle = true;
			}
			if (chartObj.HasTitle)
				chartObj.ChartTitle.Text = Utilities.Truncate(this.Result.GetLabel(), 128);

			// Clearing first removes cells left over from an earlier run that had more categories
			// or series than this one.
			var data = chartObj.Application.DataSheet.Cells;
			data.ClearContents();

			var QOption = this.Result.QuestionRepartitionType;
			var UOption = this.Result.UserRepartitionType;

			// Builds one entry per answer, labelled with the first question's prefix and answer
			// text, with counts added across all questions. It then sorts the entries by count,
			// highest first, and writes them as a single series in row 2.
			if (sortedByOccurrences)
			{
				var results = new List<AnswerResultPair>();
				for (int i = 0; i < answerCount; i++)
				{
					var r = new AnswerResultPair();
					r.Answer = Utilities.Truncate(firstQuestion.GetPrefix(i + 1) + " " + firstQuestion.Answers()[i].Label, 32);
					r.Correct = firstQuestion.Answers()[i].AnswerType() == Answer.EAnswerType.GOOD;
					r.Count = 0;
					foreach (Question q in Questions)
					{
						r.Count += this.Result.AnswersCountForChoice(q, i + 1);
					}
					results.Add(r);
				}
				results.Sort(new AnswerResultComparer());
				for (int i = 0; i < results.Count; i++)
				{
					double d = results[i].Count;
					// For RANK questions the summed count is divided by the number of answers. For
					// example, a count of 12 over 4 answers is written as 3.0, which is why RANK
					// gets the "#.0#" format below.
					if (firstQuestion.Type == QuestionType.RANK)
					{
						d = d / firstQuestion.Answers().Count;
					}
					// In percentage mode the sorted values are divided by the total votes, not by
					// the total answers used in the unsorted branch. For example, 6 of 12 votes
					// gives 0.5.
					if (ropt.ValueType == HistogramOptions.EValueType.PERCENTAGE && total > 0)
					{
						d = 1.0 * d / total;
					}

					// Category i goes in column i + 2 and its value in row 2 of that same column.
					data[1, (1 + i + 1)] = results[i].Answer;
					data[2, (1 + i + 1)] = d;
				}
				++repartitionCount;
			}
			else
			{
				// The question/theme split is used when SeriePerQuestionOrTheme is set, even if
				// SeriePerUserOrGroup is also set. When neither flag is set, QOption is forced to
				// TOTAL and sameQuestionOrTheme is forced to true, which gives a single series in
				// row 2.
				bool sameQuestionOrTheme = ropt.SeriePerQuestionOrTheme;
				if (!ropt.SeriePerQuestionOrTheme)
					QOption = QuestionRepartitionType.REPARTITION_TOTAL;
				if (!ropt.SeriePerUserOrGroup)
					UOption = UserRepartitionType.REPARTITION_TOTAL;
				if (!ropt.SeriePerQuestionOrTheme && !ropt.SeriePerUserOrGroup)
					sameQuestionOrTheme = true;
				// Each pass writes one category column. Inside it, each series adds one to
				// repartitionCount, so after the loop the count is categories times series.
				for (int i = 0; i < answerCount; i++) // categories
				{
					data[1, (1 + i + 1)] = Utilities.Truncate(firstQuestion.GetPrefix(i + 1) + " " + firstQuestion.Answers()[i].Label, 32);

					// First choice => categories for the x axe, then series
					if (sameQuestionOrTheme)
					{
						// TOTAL writes one series in row 2. QUESTION writes one row per question
						// and THEME writes one row per theme, starting at row 2, with the series
						// name in column 1. The names are rewritten on every category pass with
						// the same value.
						switch (QOption)
						{
							case QuestionRepartitionType.REPARTITION_TOTAL:
								{
									int count = 0;
									int totalAnswers = 0;
									foreach (Question q in Questions)
									{
										// For the total series, the share of answer i is measured
										// against all answers to all related questions. For
										// example, 3 picks out of 12 answers gives 0.25.
										totalAnswers += this.Result.AnswersCount(q);
									}
									foreach (Question q in Questions)
									{
										count += this.Result.AnswersCountForChoice(q, i + 1);
									}
									data[2, (1 + i + 1)] = GetValue(ropt.ValueType, count, totalAnswers);
									++repartitionCount;
								}
								break;
							case QuestionRepartitionType.REPARTITION_QUESTION:
								{
									int j = 0;
									foreach (Question q in Questions)
									{
										int count = this.Result.AnswersCountForChoice(q, i + 1);
										int totalAnswers = this.Result.AnswersCount(q);
										data[1 + j + 1, 1] = Utilities.Truncate(q.Label, 64); ;
										data[1 + j + 1, (1 + i + 1)] = GetValue(ropt.ValueType, count, totalAnswers);
										++repartitionCount;
										++j;
									}
								}
								break;
							case QuestionRepartitionType.REPARTITION_THEME:
								{
									int j = 0;
									// A theme's value adds up counts and answer totals over the
									// questions that QuestionsWithTheme returns for it. Each theme
									// is one row.
									foreach (string theme in this.Result.Themes)
									{
										var questions = this.Result.QuestionsWithTheme(theme);
										int count = 0;
										int totalAnswers = 0;
										foreach (Question q in questions)
										{
											count += this.Result.AnswersCountForChoice(q, i + 1);
											totalAnswers += this.Result.AnswersCount(q);
										}
										data[1 + j + 1, 1] = Utilities.Truncate(theme, 64);
										data[1 + j + 1, (1 + i + 1)] = GetValue(ropt.ValueType, count, totalAnswers);
										++repartitionCount;
										++j;
									}
								}
								break;
						}
					}
					else if (ropt.SeriePerUserOrGroup)
					{
						switch (UOption)
						{
							case UserRepartitionType.REPARTITION_TOTAL:
								{
									int count = 0;
									int totalAnswers = 0;
									foreach (Question q in Questions)
									{
										totalAnswers += this.Result.AnswersCount(q);
									}
									foreach (Question q in Questions)
									{
										count += this.Result.AnswersCountForChoice(q, i + 1);
									}
									data[2, (1 + i + 1)] = GetValue(ropt.ValueType, count, totalAnswers);
									++repartitionCount;
								}
								break;
							case UserRepartitionType.REPARTITION_USER:
								{
									int j = 0;
									var users = this.Result.RelatedUsers();
									foreach (User u in users)
									{
										int count = 0;
										int totalAnswers = 0;
										foreach (Question q in Questions)
										{
											count += this.Result.AnswersCountForChoice(q, i + 1, u);
											totalAnswers += this.Result.AnswersCount(q, u);
										}
										data[1 + j + 1, 1] = u.DisplayName(firstQuestion);
										data[1 + j + 1, (1 + i + 1)] = GetValue(ropt.ValueType, count, totalAnswers);
										++repartitionCount;
										++j;
									}
								}
								break;
							case UserRepartitionType.REPARTITION_GROUP:
								{
									int j = 0;
									foreach (Group g in this.Result.Groups)
									{
										int count = 0;
										int totalAnswers = 0;
										foreach (Question q in Questions)
										{
											count += this.Result.AnswersCountForChoice(q, i + 1, g);
											totalAnswers += this.Result.AnswersCount(q, g);
										}
										data[1 + j + 1, 1] = g.Name;
										data[1 + j + 1, (1 + i + 1)] = GetValue(ropt.ValueType, count, totalAnswers);
										++repartitionCount;
										++j;
									}
								}
								break;
						}
					}
				}
			}

			// Turns the per-cell count into a series count. For example, 4 answers by 3 question
			// series adds 12, and 12 / 4 = 3 series. This is integer division.
			if (answerCount > 0)
			{
				repartitionCount = repartitionCount / answerCount;
			}

			if (firstQuestion.Type == QuestionType.RANK)
			{
				// RANK values can be fractional, so they keep decimals. Other counts show as whole
				// numbers. Percentages use "###%" on the 0–1 fraction.
				data.NumberFormat = ropt.ValueType == HistogramOptions.EValueType.PERCENTAGE ? "###%" : "#.0#";
			}
			else
			{
				data.NumberFormat = ropt.ValueType == HistogramOptions.EValueType.PERCENTAGE ? "###%" : "###";
			}

			// Answer colouring needs point i to be answer i. That holds only for the unsorted type
			// with one question and one series, because sorting or several series would break that
			// match.
			if (ropt.RepartitionType == HistogramOptions.ERepartitionType.OCCURRENCES_PER_ANSWER 
				&& firstQuestion.HasGoodOrBadAnswers() 
				&& Questions.Count == 1
				&& repartitionCount == 1
				&& ropt.ShowColoursForGoodAndBadAnswers)
			{
				graph.Series serie = chartObj.SeriesCollection(1);

				for (int i = 0; i < answerCount; i++)
				{
					bool goodAnswer = firstQuestion.Answers()[i].AnswerType() == Answer.EAnswerType.GOOD;
					graph.Point point = serie.Points(i + 1);
					// Good answers get one scheme colour index and every other answer gets the
					// other.
					point.Fill.ForeColor.SchemeColor = goodAnswer ? 27 : 3;
				}
			}

			// Unlike the other Generate* methods, this legend step also runs on an existing chart.
			if (repartitionCount > 1)
			{
				chartObj.HasLegend = true;
			}
		}		

		/// <summary>
		/// Writes one or two categories, good and/or bad answers. Each value comes from the
		/// result's GoodAnswers or BadAnswers count and uses the same series split and percentage
		/// rules as the unsorted occurrences histogram. Percentages are measured against the
		/// matching AnswersCount totals.
		/// </summary>
		public void GenerateGoodAndBadAnswers(graph.Chart chartObj, GoodOrBadType type)
		{
			var ropt = (this.Result.ResultOptions as HistogramOptions);
			var Questions = this.Result.RelatedQuestions();

			if (Questions.Count == 0)
				return;

			var firstQuestion = Questions[0];

			int repartitionCount = 0;

			int total = 0;
			foreach (Question q in Questions)
			{
				total += this.Result.VotesCount(q);
			}
			
			if (WasCreated)
			{
				chartObj.HasLegend = false;
				chartObj.HasTitle = true;
			}
			if (chartObj.HasTitle)
				chartObj.ChartTitle.Text = Utilities.Truncate(this.Result.GetLabel(), 128);

			var data = chartObj.Application.DataSheet.Cells;
			data.ClearContents();

			var QOption = this.Result.QuestionRepartitionType;
			var UOption = this.Result.UserRepartitionType;

			bool sameQuestionOrTheme = ropt.SeriePerQuestionOrTheme;
			if (!ropt.SeriePerQuestionOrTheme)
				QOption = QuestionRepartitionType.REPARTITION_TOTAL;
			if (!ropt.SeriePerUserOrGroup)
				UOption = UserRepartitionType.REPARTITION_TOTAL;
			if (!ropt.SeriePerQuestionOrTheme && !ropt.SeriePerUserOrGroup)
				sameQuestionOrTheme = true;

			// For each of the three GoodOrBadType values the list gets one or two entries, so the
			// divisor at the end of the method is never zero for those values.
			List<CategoryType> categories = new List<CategoryType>();
			switch (type)
			{
				case GoodOrBadType.GOOD:
					{
						CategoryType t = new CategoryType();
						t.label = Locale.GetString("Histogram_Good");
						t.type = GoodOrBadType.GOOD;
						categories.Add(t);
					}
					break;
				case GoodOrBadType.BAD:
					{
						CategoryType t = new CategoryType();
						t.label = Locale.GetString("Histogram_Bad");
						t.type = GoodOrBadType.BAD;
						categories.Add(t);
					}
					break;
				case GoodOrBadType.GOOD_AND_BAD:
					{
						CategoryType good = new CategoryType();
						good.label = Locale.GetString("Histogram_Good");
						good.type = GoodOrBadType.GOOD;
						categories.Add(good);

						CategoryType bad = new CategoryType();
						bad.label = Locale.GetString("Histogram_Bad");
						bad.type = GoodOrBadType.BAD;
						categories.Add(bad);
					}
					break;
			}

			for (int i = 0; i < categories.Count; ++i) // categories
			{
				data[1, (1 + i + 1)] = categories[i].label;

				// First choice => categories for the x axe, then series
				if (sameQuestionOrTheme)
				{
					switch (QOption)
					{
						case QuestionRepartitionType.REPARTITION_TOTAL:
							{
								int count = 0;
								int totalAnswers = 0;
								foreach (Question q in Questions)
								{
									totalAnswers += this.Result.AnswersCount(q);
								}
								foreach (Question q in Questions)
								{
									// Each category reads either the good count or the bad count
									// for a question. A GOOD_AND_BAD entry never reaches this
									// point, because the categories list holds only GOOD or BAD
									// entries.
									if (categories[i].type == GoodOrBadType.GOOD)
									{
										count += this.Result.GoodAnswers(q);
									}
									else if (categories[i].type == GoodOrBadType.BAD)
									{
										count += this.Result.BadAnswers(q);
									}
								}
								data[2, (1 + i + 1)] = GetValue(ropt.ValueType, count, totalAnswers);
								++repartitionCount;
							}
							break;
						case QuestionRepartitionType.REPARTITION_QUESTION:
							{
								int j = 0;
								foreach (Question q in Questions)
								{
									int count = 0;
									if (categories[i].type == GoodOrBadType.GOOD)
									{
										count = this.Result.GoodAnswers(q);
									}
									else if (categories[i].type == GoodOrBadType.BAD)
									{
										count = this.Result.BadAnswers(q);
									}
									int totalAnswers = this.Result.AnswersCount(q);
									data[1 + j + 1, 1] = Utilities.Truncate(q.Label, 64);
									data[1 + j + 1, (1 + i + 1)] = GetValue(ropt.ValueType, count, totalAnswers);
									++repartitionCount;
									++j;
								}
							}
							break;
						case QuestionRepartitionType.REPARTITION_THEME:
							{
								int j = 0;
								foreach (string theme in this.Result.Themes)
								{
									var questions = this.Result.QuestionsWithTheme(theme);
									int count = 0;
									int totalAnswers = 0;
									foreach (Question q in questions)
									{
										if (categories[i].type == GoodOrBadType.GOOD)
										{
											count += this.Result.GoodAnswers(q);
										}
										else if (categories[i].type == GoodOrBadType.BAD)
										{
											count += this.Result.BadAnswers(q);
										}
										totalAnswers += this.Result.AnswersCount(q);
									}
									data[1 + j + 1, 1] = Utilities.Truncate(theme, 64);
									data[1 + j + 1, (1 + i + 1)] = GetValue(ropt.ValueType, count, totalAnswers);
									++repartitionCount;
									++j;
								}
							}
							break;
					}
				}
				else if (ropt.SeriePerUserOrGroup)
				{
					switch (UOption)
					{
						case UserRepartitionType.REPARTITION_TOTAL:
							{
								int count = 0;
								int totalAnswers = 0;
								foreach (Question q in Questions)
								{
									totalAnswers += this.Result.AnswersCount(q);
								}
								foreach (Question q in Questions)
								{
									if (categories[i].type == GoodOrBadType.GOOD)
									{
										count += this.Result.GoodAnswers(q);
									}
									else if (categories[i].type == GoodOrBadType.BAD)
									{
										count += this.Result.BadAnswers(q);
									}
								}
								data[2, (1 + i + 1)] = GetValue(ropt.ValueType, count, totalAnswers);
								++repartitionCount;
							}
							break;
						case UserRepartitionType.REPARTITION_USER:
							{
								int j = 0;
								var users = this.Result.RelatedUsers();
								foreach (User u in users)
								{
									int count = 0;
									int totalAnswers = 0;
									foreach (Question q in Questions)
									{
										if (categories[i].type == GoodOrBadType.GOOD)
										{
											count += this.Result.GoodAnswers(q, u);
										}
										else if (categories[i].type == GoodOrBadType.BAD)
										{
											count += this.Result.BadAnswers(q, u);
										}
										totalAnswers += this.Result.AnswersCount(q, u);
									}
									data[1 + j + 1, 1] = u.DisplayName(firstQuestion);
									data[1 + j + 1, (1 + i + 1)] = GetValue(ropt.ValueType, count, totalAnswers);
									++repartitionCount;
									++j;
								}
							}
							break;
						case UserRepartitionType.REPARTITION_GROUP:
							{
								int j = 0;
								foreach (Group g in this.Result.Groups)
								{
									int count = 0;
									int totalAnswers = 0;
									foreach (Question q in Questions)
									{
										if (categories[i].type == GoodOrBadType.GOOD)
										{
											count += this.Result.GoodAnswers(q, g);
										}
										else if (categories[i].type == GoodOrBadType.BAD)
										{
											count += this.Result.BadAnswers(q, g);
										}
										totalAnswers += this.Result.AnswersCount(q, g);
									}
									data[1 + j + 1, 1] = g.Name;
									data[1 + j + 1, (1 + i + 1)] = GetValue(ropt.ValueType, count, totalAnswers);
									++repartitionCount;
									++j;
								}
							}
							break;
					}
				}
			}

			// Good/bad counts are whole numbers, so only the plain and percent formats are needed.
			data.NumberFormat = ropt.ValueType == HistogramOptions.EValueType.PERCENTAGE ? "###%" : "###";

			// Converts the per-cell count into a series count. For example, GOOD_AND_BAD with 3
			// user series adds 6, and 6 / 2 = 3 series. A legend is turned on only for a new chart
			// with more than one series.
			repartitionCount = repartitionCount / categories.Count;
			if (WasCreated && repartitionCount > 1)
			{
				chartObj.HasLegend = true;
			}
		}

		/// <summary>
		/// Fills the datasheet with scores from the result. The question axis and the user axis
		/// apply at the same time: questions or themes become categories, and users or groups
		/// become series. Percentages are measured against the matching overall, per-question or
		/// per-theme score.
		/// </summary>
		public void GenerateScores(graph.Chart chartObj)
		{
			var ropt = (this.Result.ResultOptions as HistogramOptions);
			var Questions = this.Result.RelatedQuestions();

			if (Questions.Count == 0)
				return;

			var firstQuestion = Questions[0];

			int repartitionCount = 0;

			int total = 0;
			foreach (Question q in Questions)
			{
				total += this.Result.VotesCount(q);
			}

			if (WasCreated)
			{
				chartObj.HasLegend = false;
				chartObj.HasTitle = true;
			}
			if (chartObj.HasTitle)
				chartObj.ChartTitle.Text = Utilities.Truncate(this.Result.GetLabel(), 128);

			var data = chartObj.Application.DataSheet.Cells;
			data.ClearContents();

			var QOption = this.Result.QuestionRepartitionType;
			var UOption = this.Result.UserRepartitionType;
			
			// The two flags are independent here. With both set, the chart splits by question or
			// theme and by user or group at once. There is no sameQuestionOrTheme step like in the
			// occurrence methods.
			if (!ropt.SeriePerQuestionOrTheme)
				QOption = QuestionRepartitionType.REPARTITION_TOTAL;
			if (!ropt.SeriePerUserOrGroup)
				UOption = UserRepartitionType.REPARTITION_TOTAL;

			// Series names go in column 1 from row 2, and repartitionCount counts those series.
			// The TOTAL user cases write a single row 2 and count it once.
			switch (QOption)
			{
				case QuestionRepartitionType.REPARTITION_TOTAL:
					{
						switch (UOption)
						{
							case UserRepartitionType.REPARTITION_TOTAL:
								{
									int score = 0;
									foreach (Question q in Questions)
									{
										score += this.Result.Score(q);
									}

									data[1, 2] = Locale.GetString("Histogram_Score");
									// The summed score is passed as its own total. In percentage
									// mode this shows 100% for any positive score and 0% for zero
									// or less. For example, a score of 40 gives 40/40 = 1.
									data[2, 2] = GetValue(ropt.ValueType, score, score);
									++repartitionCount;
								}
								break;
							case UserRepartitionType.REPARTITION_GROUP:
								{
									int j = 0;
									// One category, labelled Histogram_Score. Each group's row
									// adds up every member's score on every related question,
									// measured against the result's overall Score().
									int totalScore = this.Result.Score();
									data[1, 2] = Locale.GetString("Histogram_Score");
									foreach (Group g in this.Result.Groups)
									{
										data[1 + j + 1, 1] = g.Name;
										++repartitionCount;
										++j;
									}

									// A second pass over Groups writes the values. It relies on
									// Groups listing the groups in the same order as the label
									// pass, so each value lands next to its group name.
									j = 0;
									foreach (Group g in this.Result.Groups)
									{
										int score = 0;
										var users = this.Result.UsersFromGroup(g);
										foreach (User u in users)
										{
											foreach (Question q in Questions)
											{
												score += this.Result.Score(q, u);
											}
										}

										data[1 + j + 1, 2] = GetValue(ropt.ValueType, score, totalScore);
										++j;
									}
								}
								break;
							case UserRepartitionType.REPARTITION_USER:
								{
									int j = 0;
									int totalScore = this.Result.Score();
									var users = this.Result.RelatedUsers();
									data[1, 2] = Locale.GetString("Histogram_Score");
									foreach (User u in users)
									{
										data[1 + j + 1, 1] = u.DisplayName(firstQuestion);
										++repartitionCount;
										++j;
									}

									j = 0;
									foreach (User u in users)
									{
										int score = 0;
										foreach (Question q in Questions)
										{
											score += this.Result.Score(q, u);
										}

										data[1 + j + 1, 2] = GetValue(ropt.ValueType, score, totalScore);
										++j;
									}
								}
								break;
						}
					}
					break;
				case QuestionRepartitionType.REPARTITION_QUESTION:
					{
						switch (UOption)
						{
							case UserRepartitionType.REPARTITION_TOTAL:
								{
									int j = 0;
									foreach (Question q in Questions)
									{
										data[1, 1 + j + 1] = Utilities.Truncate(q.Label, 64);
										// Question categories with one total series. Each
										// question's score is measured against the result's
										// overall score.
										data[2, 1 + j + 1] = GetValue(ropt.ValueType, this.Result.Score(q), this.Result.Score());
										++j;
									}
									++repartitionCount;
								}
								break;
							case UserRepartitionType.REPARTITION_GROUP:
								{
									int j = 0;
									foreach (Group g in this.Result.Groups)
									{
										data[1 + j + 1, 1] = g.Name;
										++repartitionCount;
										++j;
									}
									j = 0;
									foreach (Question q in Questions)
									{
										int k = 0;
										foreach (Group g in this.Result.Groups)
										{
											int score = 0;
											var users = this.Result.UsersFromGroup(g);
											foreach (User u in users)
											{
												score += this.Result.Score(q, u);
											}

											// Group k's score on question j goes in row k + 2,
											// column j + 2, measured against that question's total
											// score.
											data[1 + k + 1, (1 + j + 1)] = GetValue(ropt.ValueType, score, this.Result.Score(q));
											++k;
										}
										data[1, (1 + j + 1)] = Utilities.Truncate(q.Label, 64);
										++j;
									}
								}
								break;
							case UserRepartitionType.REPARTITION_USER:
								{
									int j = 0;
									var users = this.Result.RelatedUsers();
									foreach (User u in users)
									{
										data[1 + j + 1, 1] = u.DisplayName(firstQuestion);
										++repartitionCount;
										++j;
									}
									j = 0;
									foreach (Question q in Questions)
									{
										int k = 0;
										foreach (User u in users)
										{
											// One cell per user and question, measured against the
											// question's total score. The user order matches the
											// label pass because both passes read the same users
											// list.
											data[1 + k + 1, (1 + j + 1)] = GetValue(ropt.ValueType, this.Result.Score(q, u), this.Result.Score(q));
											++k;
										}
										data[1, (1 + j + 1)] = Utilities.Truncate(q.Label, 64);
										++j;
									}
								}
								break;
						}
					}
					break;
				case QuestionRepartitionType.REPARTITION_THEME:
					{
						switch (UOption)
						{
							case UserRepartitionType.REPARTITION_TOTAL:
								{
									int j = 0;
									foreach (string theme in this.Result.Themes)
									{
										int score = 0;
										var questions = this.Result.QuestionsWithTheme(theme);
										foreach (Question q in questions)
										{
											score += this.Result.Score(q);
										}
										data[1, 1 + j + 1] = Utilities.Truncate(theme, 64);
										data[2, 1 + j + 1] = GetValue(ropt.ValueType, score, this.Result.Score());
										++j;
									}
									++repartitionCount;
								}
								break;
							case UserRepartitionType.REPARTITION_GROUP:
								{
									int j = 0;
									foreach (Group g in this.Result.Groups)
									{
										data[1 + j + 1, 1] = g.Name;
										++repartitionCount;
										++j;
									}
									j = 0;
									foreach (string theme in this.Result.Themes)
									{
										int k = 0;
										var questions = this.Result.QuestionsWithTheme(theme);
										foreach (Group g in this.Result.Groups)
										{
											int score = 0;
											var users = this.Result.UsersFromGroup(g);
											foreach (User u in users)
											{
												foreach (Question q in questions)
												{
													score += this.Result.Score(q, u);
												}
											}

											// Theme cells add up group members' scores over the
											// theme's questions, measured against the result's
											// score for that theme.
											data[1 + k + 1, (1 + j + 1)] = GetValue(ropt.ValueType, score, this.Result.Score(theme));
											++k;
										}
										data[1, (1 + j + 1)] = Utilities.Truncate(theme, 64);
										++j;
									}
								}
								break;
							case UserRepartitionType.REPARTITION_USER:
								{
									int j = 0;
									var users = this.Result.RelatedUsers();
									foreach (User u in users)
									{
										data[1 + j + 1, 1] = u.DisplayName(firstQuestion);
										++repartitionCount;
										++j;
									}
									j = 0;
									foreach (string theme in this.Result.Themes)
									{
										int k = 0;
										var questions = this.Result.QuestionsWithTheme(theme);
										foreach (User u in users)
										{
											int score = 0;
											foreach (Question q in questions)
											{
												score += this.Result.Score(q, u);
											}
											data[1 + k + 1, (1 + j + 1)] = GetValue(ropt.ValueType, score, this.Result.Score(theme));
											++k;
										}
										data[1, (1 + j + 1)] = Utilities.Truncate(theme, 64);
										++j;
									}
								}
								break;
						}
					}
					break;
			}

			// Scores use the same two formats as the good/bad counts.
			data.NumberFormat = ropt.ValueType == HistogramOptions.EValueType.PERCENTAGE ? "###%" : "###";

			if (WasCreated && repartitionCount > 1)
			{
				chartObj.HasLegend = true;
			}
		}

		/// <summary>
		/// Writes average grades with the same category and series layout as GenerateScores. Values
		/// are written as raw numbers with no percentage handling and no number format. When
		/// UseWeight is set, group averages divide by the sum of user weights, and user values are
		/// divided by that user's weight.
		/// </summary>
		public void GenerateGrades(graph.Chart chartObj)
		{
			var ropt = (this.Result.ResultOptions as HistogramOptions);
			var Questions = this.Result.RelatedQuestions();

			if (Questions.Count == 0)
				return;

			var firstQuestion = Questions[0];

			int repartitionCount = 0;

			int total = 0;
			foreach (Question q in Questions)
			{
				total += this.Result.VotesCount(q);
			}

			if (WasCreated)
			{
				chartObj.HasLegend = false;
				chartObj.HasTitle = true;
			}
			if (chartObj.HasTitle)
				chartObj.ChartTitle.Text = Utilities.Truncate(this.Result.GetLabel(), 128);

			var data = chartObj.Application.DataSheet.Cells;
			data.ClearContents();

			var QOption = this.Result.QuestionRepartitionType;
			var UOption = this.Result.UserRepartitionType;

			if (!ropt.SeriePerQuestionOrTheme)
				QOption = QuestionRepartitionType.REPARTITION_TOTAL;
			if (!ropt.SeriePerUserOrGroup)
				UOption = UserRepartitionType.REPARTITION_TOTAL;

			switch (QOption)
			{
				case QuestionRepartitionType.REPARTITION_TOTAL:
					{
						switch (UOption)
						{
							case UserRepartitionType.REPARTITION_TOTAL:
								{
									// Plain mean of the per-question grades. For example, grades
									// 12 and 16 give 28 / 2 = 14. The count is at least 1, because
									// an empty question list returned earlier.
									double score = 0;
									double count = 0;
									foreach (Question q in Questions)
									{
										score += this.Result.Grade(q);
										count++;
									}

									data[1, 2] = Locale.GetString("Histogram_Grade");
									data[2, 2] = score / count;
									++repartitionCount;
								}
								break;
							case UserRepartitionType.REPARTITION_GROUP:
								{
									int j = 0;
									data[1, 2] = Locale.GetString("Histogram_Grade");
									foreach (Group g in this.Result.Groups)
									{
										data[1 + j + 1, 1] = g.Name;
										++repartitionCount;
										++j;
									}

									j = 0;
									foreach (Group g in this.Result.Groups)
									{
										double score = 0;
										double count = 0;
										var users = this.Result.UsersFromGroup(g);
										foreach (Question q in Questions)
										{
											// For each question, the group's grades are added and
											// divided by the group's weight sum, or by its user
											// count when weights are off. Those per-question
											// averages are then averaged. For example, users with
											// grades 8 and 6 and weight 1 give 7 for that
											// question.
											double s = 0;
											double c = 0;
											foreach (User u in users)
											{
												s += this.Result.Grade(q, u);
												c += (this.Result.UseWeight ? u.Weight : 1);
											}
											// A group with no users gives 0/0 here, which in
											// double arithmetic is NaN, not an exception.
											score += s / c;
											count++;
										}
										data[1 + j + 1, 2] = score / count;
										++j;
									}
								}
								break;
							case UserRepartitionType.REPARTITION_USER:
								{
									int j = 0;
									var users = this.Result.RelatedUsers();
									data[1, 2] = Locale.GetString("Histogram_Grade");
									foreach (User u in users)
									{
										data[1 + j + 1, 1] = u.DisplayName(firstQuestion);
										++repartitionCount;
										++j;
									}

									j = 0;
									foreach (User u in users)
									{
										double score = 0;
										double count = 0;
										foreach (Question q in Questions)
										{
											// With weights on, each grade is divided by that
											// user's weight before the question average is taken.
											// For example, a grade of 10 at weight 2 counts as 5.
											score += this.Result.Grade(q, u) / (this.Result.UseWeight ? u.Weight : 1);
											count++;
										}
										data[1 + j + 1, 2] = score / count;
										++j;
									}
								}
								break;
						}
					}
					break;
				case QuestionRepartitionType.REPARTITION_QUESTION:
					{
						switch (UOption)
						{
							case UserRepartitionType.REPARTITION_TOTAL:
								{
									int j = 0;
									foreach (Question q in Questions)
									{
										data[1, 1 + j + 1] = Utilities.Truncate(q.Label, 64);
										data[2, 1 + j + 1] = this.Result.Grade(q);
										++j;
									}
									++repartitionCount;
								}
								break;
							case UserRepartitionType.REPARTITION_GROUP:
								{
									int j = 0;
									foreach (Group g in this.Result.Groups)
									{
										data[1 + j + 1, 1] = g.Name;
										++repartitionCount;
										++j;
									}
									j = 0;
									foreach (Question q in Questions)
									{
										int k = 0;
										foreach (Group g in this.Result.Groups)
										{
											double score = 0;
											double count = 0;
											var users = this.Result.UsersFromGroup(g);
											foreach (User u in users)
											{
												score += this.Result.Grade(q, u);
												count += (this.Result.UseWeight ? u.Weight : 1);
											}

											// Same weighted average as the TOTAL/GROUP case, but
											// written per question instead of averaged over
											// questions.
											data[1 + k + 1, (1 + j + 1)] = score / count;
											++k;
										}
										data[1, (1 + j + 1)] = Utilities.Truncate(q.Label, 64);
										++j;
									}
								}
								break;
							case UserRepartitionType.REPARTITION_USER:
								{
									int j = 0;
									var users = this.Result.RelatedUsers();
									foreach (User u in users)
									{
										data[1 + j + 1, 1] = u.DisplayName(firstQuestion);
										++repartitionCount;
										++j;
									}
									j = 0;
									foreach (Question q in Questions)
									{
										int k = 0;
										foreach (User u in users)
										{
											data[1 + k + 1, (1 + j + 1)] = this.Result.Grade(q, u) / (this.Result.UseWeight ? u.Weight : 1);
											++k;
										}
										data[1, (1 + j + 1)] = Utilities.Truncate(q.Label, 64);
										++j;
									}
								}
								break;
						}
					}
					break;
				case QuestionRepartitionType.REPARTITION_THEME:
					{
						switch (UOption)
						{
							// One average grade per theme in row 2. A theme with no questions
							// gives 0/0, which is NaN.
							case UserRepartitionType.REPARTITION_TOTAL:
								{
									int j = 0;
									foreach (string theme in this.Result.Themes)
									{
										double score = 0;
										double count = 0;
										var questions = this.Result.QuestionsWithTheme(theme);
										foreach (Question q in questions)
										{
											score += this.Result.Grade(q);
											count++;
										}
										data[1, 1 + j + 1] = Utilities.Truncate(theme, 64);
										data[2, 1 + j + 1] = score / count;
										++j;
									}
									++repartitionCount;
								}
								break;
							case UserRepartitionType.REPARTITION_GROUP:
								{
									int j = 0;
									foreach (Group g in this.Result.Groups)
									{
										data[1 + j + 1, 1] = g.Name;
										++repartitionCount;
										++j;
									}
									j = 0;
									foreach (string theme in this.Result.Themes)
									{
										int k = 0;
										var questions = this.Result.QuestionsWithTheme(theme);
										foreach (Group g in this.Result.Groups)
										{
											double score = 0;
											double count = 0;
											var users = this.Result.UsersFromGroup(g);
											foreach (Question q in questions)
											{
												double s = 0;
												double c = 0;
												foreach (User u in users)
												{
													s += this.Result.Grade(q, u);
													c += (this.Result.UseWeight ? u.Weight : 1);
												}

												// Each question's weighted group average is added
												// into the theme total, then averaged over the
												// theme's questions.
												score += s / c;
												count++;
											}

											data[1 + k + 1, (1 + j + 1)] = score / count;
											++k;
										}
										data[1, (1 + j + 1)] = Utilities.Truncate(theme, 64);
										++j;
									}
								}
								break;
							case UserRepartitionType.REPARTITION_USER:
								{
									int j = 0;
									var users = this.Result.RelatedUsers();
									foreach (User u in users)
									{
										data[1 + j + 1, 1] = u.DisplayName(firstQuestion);
										++repartitionCount;
										++j;
									}
									j = 0;
									foreach (string theme in this.Result.Themes)
									{
										int k = 0;
										var questions = this.Result.QuestionsWithTheme(theme);
										foreach (User u in users)
										{
											double score = 0;
											double count = 0;
											foreach (Question q in questions)
											{
												score += this.Result.Grade(q, u) / (this.Result.UseWeight ? u.Weight : 1);
												count++;
											}
											data[1 + k + 1, (1 + j + 1)] = score / count;
											++k;
										}
										data[1, (1 + j + 1)] = Utilities.Truncate(theme, 64);
										++j;
									}
								}
								break;
						}
					}
					break;
			}

			// The legend is enabled only on a new chart with more than one series. The TOTAL user
			// cases count a single series.
			if (WasCreated && repartitionCount > 1)
			{
				chartObj.HasLegend = true;
			}
		}

		/// <summary>
		/// Holds one answer's truncated label, correctness flag and summed count for the sorted
		/// occurrences histogram.
		/// </summary>
		public class AnswerResultPair
		{
			public AnswerResultPair()
			{
			}

			public string Answer
			{
				get ;
				set;
			}

			public bool Correct
			{
				get;
				set;
			}

			public int Count
			{
				get;
				set;
			}
		}

		/// <summary>
		/// Orders pairs by Count, highest first. Ties return 0, and List.Sort is not stable, so
		/// answers with equal counts may come out in any order.
		/// </summary>
		public class AnswerResultComparer : IComparer<AnswerResultPair>
		{
			public int Compare(AnswerResultPair x, AnswerResultPair y)
			{
				// The reversed return values (1 when x is smaller) are what make the sort
				// descending.
				if (x.Count < y.Count)
					return 1;
				else if (x.Count > y.Count)
					return -1;
				
				return 0;
			}
		}
	}
}
