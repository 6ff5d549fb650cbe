/*
 * Fills a slide's podium text boxes for one result. Generate can first simulate or clear answers.
 * It then totals each group's or user's score and response time over all related questions, sorts
 * the totals and groups tied entries into up to Steps ranks. Next it removes other result shapes
 * tagged with the same result id. Finally it finds or adds one tagged text box per step and writes
 * that step's heading and names; the tags written on new boxes are the ones the search reads, so a
 * later call reuses them unless Create is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace TelnoRa
{
    class EzPodium
    {
        /// <summary>
        /// Reads the type, id and result subtype tags of the slide's shapes; built once over the
        /// slide passed to the constructor.
        /// </summary>
        EzParser m_parser;
        PowerPoint.Slide Slide { get; set; }
        Result Result { get; set; }
        /// <summary>
        /// When true, Generate adds a new text box for every step even if a tagged box for that
        /// step already exists.
        /// </summary>
        bool Create { get; set; }
        bool WasCreated { get; set; }

        public EzPodium(Result result, PowerPoint.Slide slide, bool create)
        {
            Result = result;
            Slide = slide;
            Create = create;
            WasCreated = false;
            m_parser = new EzParser(Slide);

        }

        /// <summary>
        /// SIMULATE fills random answers and CLEAR resets them before scoring; any other type
        /// scores the answers already held. Nothing is drawn when the result has no related
        /// question.
        /// </summary>
        public void Generate(EzResult.GenerationType type)
        {
            if (type == EzResult.GenerationType.SIMULATE)
                Result.GenerateRandomAnswers();
            else if (type == EzResult.GenerationType.CLEAR)
                Result.ResetAnswers();

            // The cast throws if the result's options are not podium options.
            PodiumOptions options = (PodiumOptions)Result.ResultOptions;
            List<Question> questions = Result.RelatedQuestions();
            if (questions.Count > 0)
            {
                // The first question only supplies the context for user display names; scores and
                // times use every related question.
                Question question = questions[0];

                int steps = options.Steps;
                List<UserScorePair> userScorePairs = new List<UserScorePair>();
                List<List<UserScorePair>> ranks = new List<List<UserScorePair>>();

                // Each entrant's score and response time are totals over all related questions. A
                // podium type other than GROUPS or USERS leaves the list empty, so every step gets
                // the placeholder text.
                if (options.PodiumType == PodiumOptions.EPodiumType.GROUPS)
                {
                    List<Group> groups = Result.RelatedGroups();
                    foreach (Group g in groups)
                    {
                        int score = 0;
                        int responseTime = 0;

                        foreach (Question q in questions)
                        {
                            score += Result.Score(q, g);
                            responseTime += Result.ResponseTime(q, g);
                        }
                        UserScorePair pair = new UserScorePair();
                        pair.Name = g.Name;
                        pair.Score = score;
                        pair.ResponseTime = responseTime;
                        userScorePairs.Add(pair);

                    }
                }
                else if (options.PodiumType == PodiumOptions.EPodiumType.USERS)
                {
                    List<User> users = Result.RelatedUsers();
                    foreach (User u in users)
                    {
                        int score = 0;
                        int responseTime = 0;
                        foreach (Question q in questions)
                        {
                            score += Result.Score(q, u);
                            responseTime += Result.ResponseTime(q, u);
                        }
                        UserScorePair pair = new UserScorePair();
                        pair.Name = u.DisplayName(question);
                        pair.Score = score;
                        pair.ResponseTime = responseTime;
                        userScorePairs.Add(pair);
                    }
                }

                // Each step takes the entry at index plus every later entry with the same score
                // and response time as one rank, then moves index past the rank. With sorted
                // entries (30, 4000 ms), (30, 4000 ms), (20, 9000 ms) and Steps 3: rank 1 holds
                // two names, rank 2 starts at index 2, and step 3 finds index 3 past the end, so
                // ranks has two lists.
                userScorePairs.Sort(new UserScoreComparer());
                int index = 0;
                for (int i = 0; i < options.Steps; i++)
                {
                    if (index < userScorePairs.Count)
                    {
                        List<UserScorePair> rank = new List<UserScorePair>();

                        rank.Add(userScorePairs[index]);
                        for (int s = index + 1; s < userScorePairs.Count; s++)
                        {
                            if (userScorePairs[s].Score == userScorePairs[index].Score && userScorePairs[s].ResponseTime == userScorePairs[index].ResponseTime)
                            {
                                rank.Add(userScorePairs[s]);

                            }
                        }
                        index += rank.Count;
                        ranks.Add(rank);
                    }



                }


                // One slot per step; a null slot after the search means this result has no podium
                // box for that step yet.
                PowerPoint.Shape[] shapes = new PowerPoint.Shape[steps];
                float x, y, width, height;
                // Base geometry in points; a new box for step i is placed at left 60 + 200·i, top
                // 60 + 50·i, so step 2 lands at (460, 160), giving a diagonal staircase.
                x = 50;
                y = 50;
                width = 200;
                height = 50;


                // Shapes of this result with a non-podium subtype are removed. They are gathered
                // first and deleted afterwards so the Shapes collection is not changed while it is
                // being enumerated.
                List<PowerPoint.Shape> shapesToDelete = new List<PowerPoint.Shape>();
                foreach (PowerPoint.Shape s in Slide.Shapes)
                {
                    if (m_parser.GetType(s.Tags) == ObjectType.RESULT && m_parser.GetID(s.Tags) == Result.Id)
                    {
                        if (m_parser.GetResultType(s.Tags) != ResultObjectType.PODIUM)
                        {
                            shapesToDelete.Add(s);
                        }
                    }
                }

                foreach (PowerPoint.Shape s in shapesToDelete)
                {
                    s.Delete();
                }



                for (int i = 0; i < steps; i++)
                {

                    // Looks for this result's podium box whose EZ_PODIUM_STEP tag equals i;
                    // Convert.ToInt32 throws on a tag value that is not a number.
                    foreach (PowerPoint.Shape s in Slide.Shapes)
                    {

                        if (m_parser.GetType(s.Tags) == ObjectType.RESULT && m_parser.GetID(s.Tags) == Result.Id)
                        {
                            if (m_parser.GetResultType(s.Tags) == ResultObjectType.PODIUM)
                            {
                                String value = PowerPointHelpers.ValueForTag(s, "EZ_PODIUM_STEP");
                                if (value != "")
                                {
                                    int step = Convert.ToInt32(value);
                                    if (step == i)
                                    {
                                        shapes[i] = s;
                                        break;
                                    }

                                }

                            }
                        }

                    }
                    // A box is added when none was found or when Create is set; with Create, a box
                    // the search found stays on the slide beside the new one. The four tags let
                    // later calls find it, and the animation settings make it appear with no
                    // delay.
                    if (shapes[i] == null || Create)
                    {
                        shapes[i] = Slide.Shapes.AddTextbox(Microsoft.Office.Core.MsoTextOrientation.msoTextOrientationHorizontal, x + (i * 200.0f) + 10, y + (i * 50.0f) + 10, width, height);
                        PowerPointHelpers.SetValueForTag(shapes[i], "EZ_TYPE", "RESULT");
                        PowerPointHelpers.SetValueForTag(shapes[i], "EZ_SUBTYPE", "PODIUM");
                        PowerPointHelpers.SetValueForTag(shapes[i], "EZ_ID", Result.Id.ToString());
                        PowerPointHelpers.SetValueForTag(shapes[i], "EZ_PODIUM_STEP", i.ToString());
                        shapes[i].AnimationSettings.AdvanceMode = PpAdvanceMode.ppAdvanceOnTime;
                        shapes[i].AnimationSettings.AdvanceTime = 0.0f;
                        shapes[i].AnimationSettings.EntryEffect = PpEntryEffect.ppEffectAppear;


                    }
                    if (shapes[i] != null)
                    {
                        String s;
                        // A rank is written only when it exists and its leading score is above
                        // zero; otherwise the step shows its number and a dash. Response time is
                        // summed milliseconds, so integer division gives whole seconds, e.g. 12750
                        // shows as 12. Each \r starts a new paragraph, one per name.
                        if (i < ranks.Count && ranks[i][0].Score > 0)
                        {
                            s = Locale.GetString("Podium_Rank") + " " +  (i + 1) +  " : " + ranks[i][0].Score + " " + Locale.GetString("Podium_Points");
                            if (options.ShowResponseTime) s += " (" + ranks[i][0].ResponseTime / 1000 + " " + Locale.GetString("Podium_Seconds") + ")";
                            s += "\r";
                            for (int j = 0; j < ranks[i].Count; j++)
                            {
                                s += ranks[i][j].Name;
                                s += "\r";
                            }
                           shapes[i].TextFrame.TextRange.Text = s;
                        }
                        else
                        {
                            s = Locale.GetString("Podium_Rank") + " " + (i + 1) + " : " +"\r - " ;
                            shapes[i].TextFrame.TextRange.Text = s;
                        }

                    }

                }

            }

        }
    }
}
