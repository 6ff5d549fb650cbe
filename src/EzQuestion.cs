/*
 * Builds and refreshes the PowerPoint shapes that show one or more questions on a slide, tagging
 * each shape with EZ_TYPE, EZ_ID and per-line tags so that EzParser can find it again later.
 * Generate drives the work. It reads the slide's list of question ids, writes each question's
 * title and answers, saves the id list, removes blank text frames, and then adds, resets or
 * deletes the vote indicator, counter and timer. The m_create field is shared state: each generate
 * step reads it to choose between updating tagged shapes in place and creating new ones. In wizard
 * mode, shapes are looked up by the shape names stored in the question and answer layouts instead
 * of being created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using System.Windows.Forms;

namespace TelnoRa
{
    public class EzQuestion
    {
        /// <summary>
        /// True when the question being generated has no id in the slide's id list yet, so its
        /// shapes must be created rather than updated; set only by Generate.
        /// </summary>
        private bool m_create;
        private EzParser m_parser;

        private Slide Slide { set; get; }
        private List<Question> Questions { set; get; }
        private bool Wizard { set; get; }

        /// <summary>
        /// Both constructors build an EzParser on the same slide, and every later lookup and tag
        /// update goes through it.
        /// </summary>
        public EzQuestion(List<Question> questions, Slide slide, bool wizard = false)
        {
            this.Slide = slide;
            this.Questions = questions;
            this.Wizard = wizard;
            m_parser = new EzParser(this.Slide);
        }

        public EzQuestion(Question question, Slide slide, bool wizard = false)
        {
            this.Slide = slide;
            this.Questions = new List<Question>();
            this.Questions.Add(question);
            this.Wizard = wizard;
            m_parser = new EzParser(this.Slide);
        }

        public void CleanupEmptyFrames()
        {
            List<Shape> shapesToDelete = new List<Shape>();
            // Checks every shape on the slide, tagged or not, and deletes any whose text frame
            // holds an empty string.
            foreach (Shape shape in Slide.Shapes)
            {
                if (shape.HasTextFrame == MsoTriState.msoTrue &&
                    shape.TextFrame.TextRange.Text == "")
                {
                    shapesToDelete.Add(shape);
                }
            }
            // Deletion happens after the scan so that the Shapes collection does not change while
            // it is being enumerated.
            foreach (Shape shape in shapesToDelete)
            {
                shape.Delete();
            }
        }

        public void CleanupOrphanElements()
        {
            List<Shape> shapesToDelete = new List<Shape>();
            // The whole shape list is scanned once per question, and only shapes tagged QUESTION
            // with that question's id are examined.
            for (int i = 0; i < Questions.Count; i++)
            {
                foreach (Shape shape in Slide.Shapes)
                {
                    ObjectType shapeType = m_parser.GetType(shape.Tags);
                    if (shapeType != ObjectType.QUESTION) continue;

                    int id = m_parser.GetID(shape.Tags);
                    if (id != Questions[i].Id) continue;

                    // Questions without answers leave their shapes untouched.
                    if (Questions[i].HasAnswers())
                    {
                        List<int> answerIndex = null;
                        m_parser.GetAnswersIndex(shape, out answerIndex);
                        // A shape holding exactly one answer and no question line belongs to that
                        // answer alone, so it is deleted outright when the index is out of range.
                        // For example, index 3 when the question now has 3 answers (0 to 2).
                        if (answerIndex.Count == 1 && m_parser.GetQuestionLine(shape.Tags) < 0)
                        {
                            if (answerIndex[0] >= Questions[i].Answers().Count)
                            {
                                shapesToDelete.Add(shape);
                            }
                        }
                        else
                        {
                            // Shared shapes lose only the out-of-range answers: each one's text is
                            // cleared and its line tag removed. For example, indexes [1, 4] with 3
                            // answers become [1].
                            List<int> remainingIndexes = new List<int>(answerIndex);
                            for (int j = 0; j < answerIndex.Count; j++)
                            {
                                if (answerIndex[j] >= Questions[i].Answers().Count)
                                {
                                    Shape answerShape = null;

                                    m_parser.SetAnswerLabel(Questions[i].Id, answerIndex[j], "", out answerShape);
                                    PowerPointHelpers.DeleteTag(shape, "EZ_ANSWER_" + answerIndex[j] + "_LINE");
                                    remainingIndexes.Remove(answerIndex[j]);
                                }
                            }
                            m_parser.SetAnswersIndex(shape, remainingIndexes);
                            // The shape is deleted only when no answers remain and it does not
                            // also carry the question title line.
                            if (remainingIndexes.Count == 0 && m_parser.GetQuestionLine(shape.Tags) < 0)
                            {
                                shapesToDelete.Add(shape);
                            }
                        }
                    }
                }
            }
            foreach (Shape shape in shapesToDelete)
            {
                shape.Delete();
            }
        }

        /// <summary>
        /// Deletes the shapes of these questions and every counter, timer and vote indicator
        /// shape on the slide, whichever question they served. It also removes the slide's
        /// question id list.
        /// </summary>
        public void Delete()
        {
            List<Shape> shapesToDelete = new List<Shape>();
            for (int i = 0; i < Questions.Count; i++)
            {
                foreach (Shape shape in Slide.Shapes)
                {
                    switch(m_parser.GetType(shape.Tags))
                    {
                        case ObjectType.COUNTER:
                        case ObjectType.TIMER:
                        case ObjectType.VOTEINDICATOR:
                            // The outer loop revisits every shape once per question, so the
                            // Contains check keeps a counter, timer or vote indicator from being
                            // queued twice.
                            if (!shapesToDelete.Contains(shape))
                            {
                                shapesToDelete.Add(shape);
                            }
                            break;

                        case ObjectType.QUESTION:
                            if(m_parser.GetID(shape.Tags) == Questions[i].Id)
                            { 
                                shapesToDelete.Add(shape);
                            }
                            break;
                    }
                }
            }
            PowerPointHelpers.DeleteTag(Slide.Tags, "EZ_QUESTION_LIST_ID");
            foreach (Shape shape in shapesToDelete)
            {
                shape.Delete();
            }
        }

        public void Generate()
        {
            List<int> ids = null;
            // GetQuestionsId reports whether the slide already has an id list. The loop below then
            // resets m_create for each question.
            m_create = !m_parser.GetQuestionsId(out ids);
            foreach (Question question in Questions)
            {
                // A question counts as new when its id is missing from the slide's list. After the
                // loop, m_create keeps the value for the last question, and the vote indicator,
                // counter and timer steps below read that value.
                m_create = ids.IndexOf(question.Id) == -1;
                GenerateQuestion(question);
                GenerateAnswers(question);
                if(m_create)
                {
                    // New ids are appended so that the next Generate on this slide treats these
                    // questions as existing ones and updates them in place.
                    ids.Add(question.Id);
                }
            }
            m_parser.SetQuestionsId(ids);

            // Runs after all labels are written, so any text shape left empty on the slide is
            // removed before the indicator shapes are added.
            CleanupEmptyFrames();

            GenerateVoteIndicator();
            GenerateCounter();
            GenerateTimer();
        }

        public void GenerateQuestion(Question question)
        {
            Shape titleShape;

            // In wizard mode, the shape named by the question layout is only tagged with the
            // question id and its line from the layout; its text is not written here.
            if (Wizard)
            {
                titleShape = PowerPointHelpers.GetShapeByName(Slide.Shapes, question.Layout.ShapeName);
                PowerPointHelpers.SetValueForTag(titleShape, "EZ_TYPE", "QUESTION");
                PowerPointHelpers.SetValueForTag(titleShape, "EZ_ID", question.Id.ToString());
                PowerPointHelpers.SetValueForTag(titleShape, "EZ_QUESTION_LINE", question.Layout.Line.ToString());
            }
            else
            {
                bool updated = false;

                // For an existing question, the parser first tries to rewrite the label in the
                // tagged shape. A new title is written only if the question is new or no tagged
                // shape was updated.
                if (!m_create)
                {
                    updated = m_parser.SetQuestionLabel(question.Id, question.Label);
                }
            
                if(m_create || !updated)
                {
                    if (Slide.Shapes.HasTitle == MsoTriState.msoTrue)
                        titleShape = Slide.Shapes.Title;
                    else
                        titleShape = Slide.Shapes.AddTitle();
                    PowerPointHelpers.WriteText(titleShape, question.Label, "", 0);
                    PowerPointHelpers.SetValueForTag(titleShape, "EZ_TYPE", "QUESTION");
                    PowerPointHelpers.SetValueForTag(titleShape, "EZ_ID", question.Id.ToString());
                    PowerPointHelpers.SetValueForTag(titleShape, "EZ_QUESTION_LINE", "0");
                }
            }
        }

        public void GenerateAnswers(Question question)
        {
            // Does nothing for questions without answers, so CleanupOrphanElements is not reached
            // for them from here.
            if (!question.HasAnswers()) return;

            if (Wizard)
            {
                if(question.Answers() != null)
                {
                    for (int index=0; index < question.Answers().Count; index ++)
                    { 
                        Shape shape = null;
                        // Answers without a layout, or whose named shape is not on the slide, are
                        // skipped silently.
                        if (question.Answers()[index].Layout != null)
                        {
                            shape = PowerPointHelpers.GetShapeByName(Slide.Shapes, question.Answers()[index].Layout.ShapeName);
                        }

                        if (shape != null)
                        {
                            List<int> listIndex;
                            m_parser.GetAnswersIndex(shape, out listIndex);
                            PowerPointHelpers.SetValueForTag(shape, "EZ_TYPE", "QUESTION");
                            PowerPointHelpers.SetValueForTag(shape, "EZ_ID", question.Id.ToString());
                            PowerPointHelpers.SetValueForTag(shape, "EZ_ANSWER_" + index + "_LINE", question.Answers()[index].Layout.Line.ToString());

                            string label;
                            // The prefix is taken from the 1-based answer position and is added
                            // only when the question shows prefixes and the layout has none of its
                            // own.
                            if (question.ShowPrefix && !question.Answers()[index].Layout.HasPrefix)
                                label = question.GetPrefix(index + 1) + " " + question.Answers()[index].Label;
                            else
                                label = question.Answers()[index].Label;

                            // The label is written at the line given by the layout, and the answer
                            // index is added to the shape's index list only once.
                            m_parser.SetAnswerLabel(shape, question.Id, label, question.Answers()[index].Layout.Line);

                            if (!listIndex.Contains(index))
                            {
                                listIndex.Add(index);
                                m_parser.SetAnswersIndex(shape, listIndex);
                            }
                        }
                    }
                }
            }
            else
            { 
                if(question.Answers() != null)
                {
                    Shape lineShape = null;
                    int answerLineCount = 0;

                    float left = 0;
                    float top = 0;
                    float width = 0;
                    float height = 0;
                    // The first new answer box is placed relative to the title's box, or relative
                    // to a default 200 by 30 box at the slide origin when there is no title.
                    if (Slide.Shapes.HasTitle == MsoTriState.msoTrue)
                    {
                        left = Slide.Shapes.Title.Left;
                        top = Slide.Shapes.Title.Top;
                        width = Slide.Shapes.Title.Width;
                        height = Slide.Shapes.Title.Height;
                    }
                    else
                    {
                        left = 0;
                        top = 0;
                        width = 200;
                        height = 30;
                    }
                    for (int index = 0; index < question.Answers().Count; index++)
                    {
                        bool updated = false;
                        Shape shape = null;

                        Answer answer = question.Answers()[index];

                        string label;
                        // In this mode, whether to add the prefix depends on the question's
                        // HasPPTPrefix flag instead of the answer layout.
                        if (question.ShowPrefix && !question.HasPPTPrefix)
                            label = question.GetPrefix(index + 1) + " " + answer.Label;
                        else
                            label = answer.Label;

                        if (!m_create)
                        {
                            // When the tagged answer text is updated, that shape and the answer's
                            // line within it are remembered, so a following answer that is new can
                            // be appended to the same shape.
                            updated = m_parser.SetAnswerLabel(question.Id, index, label, out shape);
                            if (updated == true)
                            {
                                lineShape = shape;
                                answerLineCount = m_parser.GetAnswerLine(lineShape.Tags, index);
                            }
                        }

                        if (m_create || !updated)
                        {
                            int currentLine = 0;
                            List<int> listIndex = null;

                            if (lineShape != null)
                            {
                                m_parser.GetAnswersIndex(lineShape, out listIndex);
                                if (listIndex.Count > 1)
                                {
                                    shape = lineShape;
                                    currentLine = answerLineCount + 1;
                                    m_parser.SetAnswerLabel(shape, question.Id, label, currentLine);
                                }
                                else
                                {
                                    listIndex = null;
                                }
                            }

                            if (shape == null)
                            {
                                // A new box sits 10 points below the previous box and has the same
                                // left edge and width. For example, a title at top 40 with height
                                // 50 puts the first answer box at top 100, with a height of 30.
                                shape = PowerPointHelpers.AddText(Slide, label, left, top + height + 10, width, 30);
                            }
                            PowerPointHelpers.SetValueForTag(shape, "EZ_TYPE", "QUESTION");
                            PowerPointHelpers.SetValueForTag(shape, "EZ_ID", question.Id.ToString());
                            PowerPointHelpers.SetValueForTag(shape, "EZ_ANSWER_" + index + "_LINE", currentLine.ToString());
                            if (listIndex == null)
                            {
                                listIndex = new List<int>();
                                listIndex.Add(index);
                            }
                            else if (!listIndex.Contains(index))
                            {
                                listIndex.Add(index);
                            }

                            m_parser.SetAnswersIndex(shape, listIndex);
                        }
                        // This shape's geometry becomes the reference for placing the next answer
                        // box, whether the shape was updated, shared or created.
                        top = shape.Top;
                        left = shape.Left;
                        width = shape.Width;
                        height = shape.Height;

                    }
                    // Removes answer text and shapes whose indexes lie beyond the current answer
                    // count, for every question in this instance.
                    CleanupOrphanElements();
                }
            }
        }

        public void GenerateCounter()
        {
            bool needCounter = false;
            // One question with a counter type other than OFF is enough to keep a counter on the
            // slide.
            foreach (Question question in Questions)
            {
                if (question.Options.CounterType != CounterType.OFF)
                {
                    needCounter = true;
                    break;
                }
            }

            if (needCounter == true)
            {
                bool ret = false;
                if (!m_create)
                {
                    // For an existing question, the counter text is reset to "0" through the
                    // parser. A new counter is added only if the question is new or no counter
                    // shape was found.
                    ret = m_parser.SetCounterValue("0");
                }

                if (m_create || !ret)
                { 
                    float width = Slide.Application.ActivePresentation.PageSetup.SlideWidth;
                    float height = Slide.Application.ActivePresentation.PageSetup.SlideHeight;
                    // Places a 60 by 30 box 100 points in from the right edge and 10 points from
                    // the top. For example, a slide 720 wide gives left = 620.
                    Shape shape = PowerPointHelpers.AddText(Slide, "0", width-100, 10, 60, 30);
                    shape.TextFrame.TextRange.ParagraphFormat.Alignment = PpParagraphAlignment.ppAlignCenter;
                    PowerPointHelpers.SetValueForTag(shape, "EZ_TYPE", "COUNTER");
                }
            }
            else
            {
                // When no question needs a counter, any existing counter shape is deleted.
                Shape shape = m_parser.GetCounterShape();
                if (shape != null)
                {
                    shape.Delete();
                }
            }
        }

        public void GenerateVoteIndicator()
        {
            bool needVoteIndicator = false;
            foreach (Question question in Questions)
            {
                if (question.Options.VoteIndicator)
                {
                    needVoteIndicator = true;
                    break;
                }
            }

            if (needVoteIndicator == true)
            {
                bool ret = false;
                if (!m_create)
                {
                    // For an existing question, any indicator on the slide is set back to its
                    // inactive state instead of adding a second one.
                    ret = m_parser.SetVoteIndicator(false);
                }

                if (m_create || !ret)
                { 
                    string file = Utilities.GetImageDirectory() + "VoteInactive.png";
                    // The inactive image is embedded rather than linked (LinkToFile false,
                    // SaveWithDocument true), and width and height of -1 keep the picture's own
                    // size at 10, 10.
                    Shape shape = Slide.Shapes.AddPicture(file, MsoTriState.msoFalse, MsoTriState.msoTrue, 10, 10, -1, -1);
                    if (shape != null)
                    {
                        PowerPointHelpers.SetValueForTag(shape, "EZ_TYPE", "VOTEINDICATOR");
                    }
                }
            }
            else
            {
                Shape shape = m_parser.GetVoteIndicatorShape();
                if (shape != null)
                {
                    shape.Delete();
                }
            }
        }

        public void GenerateTimer()
        {
            bool needTimer = false;
            foreach (Question question in Questions)
            {
                // A timer is needed as soon as one question has a positive Timeout, but its layout
                // always comes from the first question.
                if (question.Options.Timeout > 0)
                {
                    needTimer = true;
                    break;
                }
            }

            if (needTimer == true)
            {
                bool ret = false;
                Shape shape = null;

                if (!m_create)
                {
                    shape = m_parser.GetTimerShape();
                    if (shape != null)
                    {
                        TimerLayout layout;
                        // An existing timer is reset to 1.0 only if its stored layout matches the
                        // requested one. Otherwise ret stays false and the same shape is moved and
                        // resized below instead of being recreated.
                        if (m_parser.GetTimerLayout(out layout))
                        {
                            if (Questions[0].Options.TimerLayout != layout)
                            {
                                ret = false;
                            }
                            else
                            {
                                ret = m_parser.SetTimerValue(1.0F);
                            }
                        }
                    }
                }

                if (m_create || !ret)
                {
                    string layout = "";

                    double width = Slide.Application.ActivePresentation.PageSetup.SlideWidth;
                    double height = Slide.Application.ActivePresentation.PageSetup.SlideHeight;

                    float timerWidth;
                    float timerHeight;
                    float timerLeft;
                    float timerTop;
                    // The timer is a 15-point strip. Horizontal spans the bottom edge: a 720 by
                    // 540 slide gives left 0, top 525, width 720. Vertical, which is also used for
                    // any other layout value, spans the right edge: left 705, top 0, height 540.
                    switch (Questions[0].Options.TimerLayout)
                    {
                        case TimerLayout.HORIZONTAL:
                            layout = "HORIZONTAL";
                            timerHeight = 15;
                            timerWidth = (float)width;
                            timerLeft = (float)width - timerWidth;
                            timerTop = (float)height - timerHeight;

                            break;
                        case TimerLayout.VERTICAL:
                        default:
                            layout = "VERTICAL";
                            timerHeight = (float)height;
                            timerWidth = 15;
                            timerLeft = (float)width - timerWidth;
                            timerTop = (float)height - timerHeight;

                            break;
                    }

                    if (shape != null)
                    {
                        shape.Left = timerLeft;
                        shape.Top = timerTop;
                        shape.Width = timerWidth;
                        shape.Height = timerHeight;
                    }
                    else
                    {
                        shape = PowerPointHelpers.AddRectangle(Slide, timerLeft, timerTop, timerWidth, timerHeight);
                    }
                    PowerPointHelpers.SetValueForTag(shape, "EZ_TYPE", "TIMER");
                    // The layout tag lets a later GetTimerLayout call compare the drawn layout
                    // with the questions' setting.
                    PowerPointHelpers.SetValueForTag(shape, "EZ_TIMER_LAYOUT", layout);
                }
            }
            else
            {
                // When no question has a timeout, any existing timer shape is deleted.
                Shape shape = m_parser.GetTimerShape();
                if (shape != null)
                {
                    shape.Delete();
                }
            }
        }
    }
}
