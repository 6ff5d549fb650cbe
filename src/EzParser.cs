/*
 * Reads and writes state that one PowerPoint slide keeps in tags: comma-separated question and
 * result id lists on the slide itself, and type, subtype, id and line-number tags on its shapes.
 * Most methods scan Slide.Shapes, take the first shape whose EZ_TYPE (and sometimes EZ_ID) tag
 * matches, then read or change that shape's text, size or picture. Question and answer text is
 * addressed by a 1-based paragraph number stored on the shape, where 0 means the whole text.
 * ReassignQuestionsId and ReassignResultsId use an EzPresentation to give this slide fresh ids
 * when its listed ids are recorded against another slide, cloning the matching records.
 * GenerateLayoutInfo turns every text line on the slide into an EzLayout sorted top to bottom.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using PP = Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;

namespace TelnoRa
{
    public class EzParser
    {
        //
        // Slide
        //
        private Slide m_slide;
        /// <summary>
        /// The slide that every method reads from and writes to; it is set by the constructor and
        /// can be replaced through this property.
        /// </summary>
        public Slide Slide { get { return m_slide; } set { m_slide = value; } }

        public EzParser(Slide slide) { Slide = slide; }

        // Has questions
        public bool HasQuestions()
        {
            List<int> questionsId = null;

            // True when the slide's question id list holds at least one entry; the parsed list
            // itself is thrown away.
            return GetQuestionsId(out questionsId);
        }

        // Questions list management
        public bool GetQuestionsId(out List<int> questionsId)
        {
            // The slide-level tag holds ids as comma-separated text such as "3,4,5"; an empty
            // value gives an empty list and a false return.
            string questionlist = PowerPointHelpers.ValueForTag(Slide.Tags, "EZ_QUESTION_LIST_ID");

            questionsId = new List<int>();
            if (questionlist.Length > 0)
            {
                string[] ids = questionlist.Split(',');

                for (int i = 0; i < ids.Length; i++)
                {
                    // Empty pieces, as in "3,,4" or a trailing comma, are skipped; a non-numeric
                    // piece makes Convert.ToInt32 throw a FormatException.
                    if (ids[i].Length > 0)
                        questionsId.Add(Convert.ToInt32(ids[i]));
                }
            }

            // True only when at least one id was parsed, so callers can use the return value as a
            // has-data test.
            return questionsId.Count > 0;
        }

        public void SetQuestionsId(List<int> questionsId)
        {
            string qlist = "";
            // Writes the same comma-separated form that GetQuestionsId parses: [3,4,5] becomes
            // "3,4,5" with no trailing comma, and an empty list writes an empty string.
            for (int i = 0; i < questionsId.Count; i++)
            {
                qlist += questionsId[i].ToString();
                if (i < questionsId.Count - 1)
                    qlist += ",";
            }

            PowerPointHelpers.SetValueForTag(Slide.Tags, "EZ_QUESTION_LIST_ID", qlist);
        }

        // ID reassignment
        public void ReassignQuestionsId(EzPresentation presentation)
        {

            // Only the first id in the slide's list is checked against the presentation; when it
            // is owned by another slide, every listed id is moved by one shared offset, so the ids
            // keep their spacing relative to each other.
            List<int> questions = null;

            if (GetQuestionsId(out questions))
            {
                int idx;
                Question question;

                // The first id is the base of the offset. For example, ids 3,4,5 with
                // GetNewQuestionId returning 10 give an offset of 7, which produces 10,11,12.
                int idQuestion = questions[0];
                // Check if id exists in another question
                if (presentation.FindQuestionById(idQuestion, out question, out idx))
                {
                    // Nothing changes when the id is not found or when its question already
                    // belongs to this slide.
                    if (question.SlideId != Slide.SlideID)
                    {
                        int idOffset = presentation.GetNewQuestionId();

                        // Reassign question id in slide
                        foreach (Shape shape in Slide.Shapes)
                        {
                            int shapeId = this.GetID(shape.Tags);

                            // Every question-type shape on the slide has the same shift added to
                            // its EZ_ID tag, whatever its current id is.
                            if (this.GetType(shape.Tags) == ObjectType.QUESTION)
                            {
                                shapeId += (idOffset - idQuestion);
                                PowerPointHelpers.SetValueForTag(shape.Tags, "EZ_ID", shapeId.ToString());
                            }
                        }

                        // Create a new cloned question
                        for (int i = 0; i < questions.Count; i++)
                        {
                            // Each listed question found in the presentation is deep-cloned; the
                            // clone, not the found record, is moved to this slide and given the
                            // shifted id.
                            if (presentation.FindQuestionById(questions[i], out question, out idx))
                            {
                                Question newquestion = (Question)Utilities.DeepClone(question);
                                newquestion.SlideId = Slide.SlideID;
                                newquestion.Id += (idOffset - idQuestion);

                                presentation.Questions.Add(newquestion);
                            }

                            // The list entry is shifted even when no record was found, so it stays
                            // in step with the shifted shape tags.
                            questions[i] += (idOffset - idQuestion);
                        }

                        // Write back questions id for new slide
                        SetQuestionsId(questions);
                    }
                }
            }
        }

        // Answer index (for shape)
        public void SetAnswersIndex(Shape shape, List<int> listidx)
        {
            string myList = "";
            for (int i = 0; i < listidx.Count; i++)
            {
                myList += listidx[i].ToString();
                if (i < listidx.Count - 1)
                    myList += ",";
            }

            PowerPointHelpers.SetValueForTag(shape, "EZ_ANSWERS_LIST_INDEX", myList);
        }

        public bool GetAnswersIndex(Shape shape, out List<int> listidx)
        {
            // Uses the same parsing rules as GetQuestionsId: empty pieces are skipped, and the
            // return is false when nothing was parsed.
            string myList = PowerPointHelpers.ValueForTag(shape, "EZ_ANSWERS_LIST_INDEX");

            listidx = new List<int>();
            if (myList.Length > 0)
            {
                string[] ids = myList.Split(',');

                for (int i = 0; i < ids.Length; i++)
                {
                    if (ids[i].Length > 0)
                        listidx.Add(Convert.ToInt32(ids[i]));
                }
            }

            return listidx.Count > 0;
        }

        // Question label management (question has no prefix)
        public int GetQuestionLine(Tags tags)
        {
            // The tag gives the question's paragraph number: 0 means the whole text, n above 0
            // means the n-th paragraph, and -1 (an empty tag) is treated as not found by callers.
            string lineNo = PowerPointHelpers.ValueForTag(tags, "EZ_QUESTION_LINE");
            if (lineNo.Length > 0)
                return Convert.ToInt32(lineNo);
            else
                return -1;
        }

        public bool GetQuestionLabel(int id, out string label)
        {
            bool result = false;

            label = "";

            // Takes the first question shape that has this EZ_ID and a line tag; shapes with the
            // same id but no line tag are passed over.
            foreach (Shape shape in Slide.Shapes)
            {
                if (this.GetID(shape.Tags) == id)
                {
                    if (GetType(shape.Tags) == ObjectType.QUESTION)
                    {
                        int question_line = GetQuestionLine(shape.Tags);

                        if (question_line >= 0)
                        {
                            if (question_line > 0)
                            {
                                char[] delims = new char[] { '\r', '\v' };
                                string[] answers = shape.TextFrame.TextRange.Text.Split(delims);
                                // A line number past the last paragraph leaves the label empty,
                                // but the method still returns true.
                                if (answers.Length > 0 && question_line - 1 < answers.Length)
                                {
                                    label = answers[question_line - 1];
                                }
                            }
                            else
                            {
                                label = shape.TextFrame.TextRange.Text;
                            }

                            label = label.Replace("\r", "");
                            label = label.Replace("\v", "");

                            result = true;
                            break;
                        }
                    }
                }
            }

            return result;
        }

        public bool SetQuestionLabel(int id, string label)
        {
            bool result = false;

            // Break characters are removed before writing, so the new label cannot add paragraphs
            // and move the line numbers stored on the shape.
            label = label.Replace("\r", "");
            label = label.Replace("\v", "");

            foreach (Shape shape in Slide.Shapes)
            {
                if (this.GetID(shape.Tags) == id)
                {
                    if (GetType(shape.Tags) == ObjectType.QUESTION)
                    {
                        int question_line = GetQuestionLine(shape.Tags);

                        if (question_line >= 0)
                        {
                            // The stored line number, including 0, is passed directly to
                            // PowerPointHelpers.WriteText, which decides how that line is
                            // replaced.
                            PowerPointHelpers.WriteText(shape, label, "", question_line);
                            result = true;
                            break;
                        }
                    }
                }
            }

            return result;
        }

        public string StripPrefix(string label, bool skip)
        {
            // With skip true and a label longer than 3 characters whose second character is '.',
            // ')', '/' or '-', the first three characters are dropped: "A) Yes" becomes "Yes",
            // while "A)" or "1.5" stay as given. With skip false the label is returned unchanged.
            string result = label;

            if (skip)
            {
                if (label.Length > 3)
                {
                    if (label[1] == '.' ||
                        label[1] == ')' ||
                        label[1] == '/' ||
                        label[1] == '-')
                    {
                        result = label.Substring(3);
                    }
                }
                else
                {
                    result = label;
                }
            }
            return result;
        }

        public string GetPrefix(string label)
        {
            // Uses the same test as StripPrefix but returns the first two characters, so "B- No"
            // gives "B-" without the following space; labels of 3 characters or fewer give an
            // empty prefix.
            string prefix = "";

            if (label.Length > 3)
            {
                if (label[1] == '.' ||
                    label[1] == ')' ||
                    label[1] == '/' ||
                    label[1] == '-')
                {
                    prefix = label.Substring(0, 2);
                }
            }

            return prefix;
        }

        // Answer label management (answer may have prefixes)
        public int GetAnswerLine(Tags tags, int answerindex)
        {
            // The tag name contains the answer index, so answer 2 is read from EZ_ANSWER_2_LINE;
            // an empty value gives -1.
            string lineNo = PowerPointHelpers.ValueForTag(tags, "EZ_ANSWER_" + answerindex.ToString() + "_LINE");
            if (lineNo.Length > 0)
                return Convert.ToInt32(lineNo);
            else
                return -1;
        }

        public bool GetAnswerLabel(int id, int answerindex, out string label)
        {
            // Uses the same shape lookup and paragraph split as GetQuestionLabel, but reads the
            // answer's own line tag.
            bool result = false;

            label = "";

            foreach (Shape shape in Slide.Shapes)
            {
                if (this.GetID(shape.Tags) == id)
                {
                    if (GetType(shape.Tags) == ObjectType.QUESTION)
                    {
                        int answer_line = GetAnswerLine(shape.Tags, answerindex);

                        if (answer_line >= 0)
                        {
                            if (answer_line > 0)
                            {
                                char[] delims = new char[] { '\r', '\v' };
                                string[] answers = shape.TextFrame.TextRange.Text.Split(delims);
                                if (answers.Length > 0 && answer_line-1 < answers.Length)
                                {
                                    label = answers[answer_line - 1];
                                }
                            }
                            else
                            {
                                label = shape.TextFrame.TextRange.Text;
                            }

                            label = label.Replace("\r", "");
                            label = label.Replace("\v", "");

                            // StripPrefix is always applied here, so stored text "C. Maybe" is
                            // returned as "Maybe".
                            label = this.StripPrefix(label, true);

                            result = true;
                            break;
                        }
                    }
                }
            }

            return result;
        }

        public bool SetAnswerLabel(int id, int answerindex, string label, out Shape matchingshape)
        {
            bool result = false;

            // Stays null unless a question shape with this id has a line tag for the answer index;
            // otherwise it is the shape that was written to.
            matchingshape = null;

            label = label.Replace("\r", "");
            label = label.Replace("\v", "");

            foreach (Shape shape in Slide.Shapes)
            {
                if (this.GetID(shape.Tags) == id)
                {
                    if (GetType(shape.Tags) == ObjectType.QUESTION)
                    {
                        int answer_line = GetAnswerLine(shape.Tags, answerindex);

                        if (answer_line >= 0)
                        {
                            PowerPointHelpers.WriteText(shape, label, "", answer_line);
                            matchingshape = shape;
                            result = true;
                            break;
                        }
                    }
                }
            }

            return result;
        }

        public bool SetAnswerLabel(Shape shape, int id, string label, int line)
        {
            // For callers that already hold the shape and the line number: no line tag is read,
            // but the shape must still carry the given id and the question type, and a negative
            // line writes nothing.
            bool result = false;

            label = label.Replace("\r", "");
            label = label.Replace("\v", "");

            if (this.GetID(shape.Tags) == id)
            {
                if (GetType(shape.Tags) == ObjectType.QUESTION)
                {
                    if (line >= 0)
                    {
                        PowerPointHelpers.WriteText(shape, label, "", line);
                        result = true;
                    }
                }
            }

            return result;
        }

        // Counter label management
        public bool GetCounterValue(out string value)
        {
            bool result = false;

            value = "";

            foreach (Shape shape in Slide.Shapes)
            {
                if (GetType(shape.Tags) == ObjectType.COUNTER)
                {
                    value = PowerPointHelpers.ReadText(shape, 0);

                    result = true;
                    break;
                }
            }

            return result;
        }

        public bool SetCounterValue(string value)
        {
            bool result = false;

            foreach (Shape shape in Slide.Shapes)
            {
                if (GetType(shape.Tags) == ObjectType.COUNTER)
                {
                    PowerPointHelpers.WriteText(shape, value, "", 0);
                    result = true;
                    break;
                }
            }

            return result;
        }

        public Shape GetCounterShape()
        {
            // Null when no shape's EZ_TYPE tag reads COUNTER, compared case-insensitively by
            // GetType.
            Shape result = null;

            foreach (Shape shape in Slide.Shapes)
            {
                if (GetType(shape.Tags) == ObjectType.COUNTER)
                {
                    result = shape;
                    break;
                }
            }

            return result;
        }

        // Vote count indicator
        public bool SetVoteIndicator(bool active)
        {
            // Replaces the first vote-indicator shape instead of editing it: a new picture is
            // inserted at the same position and size, and then the old shape is deleted.
            bool result = false;

            foreach (Shape shape in Slide.Shapes)
            {
                if (GetType(shape.Tags) == ObjectType.VOTEINDICATOR)
                {
                    // The geometry is read before the old shape is deleted, because the shape is
                    // gone after that.
                    float left = shape.Left;
                    float top = shape.Top;
                    float w = shape.Width;
                    float h = shape.Height;

                    string imagePath = Utilities.GetImageDirectory() + (active ? "VoteActive.png" : "VoteInactive.png");

                    // AddPicture with LinkToFile false and SaveWithDocument true embeds the image
                    // file in the presentation.
                    Shape newshape = Slide.Shapes.AddPicture(imagePath, MsoTriState.msoFalse, MsoTriState.msoTrue, left, top, w, h);
                    if (newshape != null)
                    {
                        shape.Delete();
                        // The new picture starts with no tags, so EZ_TYPE is set again; without
                        // it, later searches would no longer find the indicator.
                        PowerPointHelpers.SetValueForTag(newshape, "EZ_TYPE", "VOTEINDICATOR");
                        result = true;
                    }
                    // Only the first indicator is handled; the loop ends here whether or not the
                    // swap succeeded.
                    break;
                }
            }

            return result;
        }

        public Shape GetVoteIndicatorShape()
        {
            // Same first-match search as GetCounterShape, but for VOTEINDICATOR shapes.
            Shape result = null;

            foreach (Shape shape in Slide.Shapes)
            {
                if (GetType(shape.Tags) == ObjectType.VOTEINDICATOR)
                {
                    result = shape;
                    break;
                }
            }

            return result;
        }

        // Timer
        public bool GetTimerLayout(out TimerLayout layout)
        {
            // Reads the layout from the first timer shape that has an EZ_TIMER_LAYOUT tag and
            // skips timer shapes without it. Unknown values fall back to VERTICAL, which is also
            // the value layout holds when false is returned.
            bool result = false;

            layout = TimerLayout.VERTICAL;

            foreach (Shape shape in Slide.Shapes)
            {
                if (GetType(shape.Tags) == ObjectType.TIMER)
                {
                    string timerLayout = PowerPointHelpers.ValueForTag(shape.Tags, "EZ_TIMER_LAYOUT");
                    if (timerLayout.Length > 0)
                    {
                        switch (timerLayout)
                        {
                            case "VERTICAL": layout = TimerLayout.VERTICAL; break;
                            case "HORIZONTAL": layout = TimerLayout.HORIZONTAL; break;
                            default: layout = TimerLayout.VERTICAL; break;
                        }
                        result = true;
                        break;
                    }
                }
            }
            return result;
        }

        public bool SetTimerValue(float fraction)
        {
            // fraction is the share of the slide's height or width that the timer bar fills; it is
            // applied to the first timer shape that has a layout tag.
            bool result = false;

            foreach (Shape shape in Slide.Shapes)
            {
                if (GetType(shape.Tags) == ObjectType.TIMER)
                {
                    string timerLayout = PowerPointHelpers.ValueForTag(shape.Tags, "EZ_TIMER_LAYOUT");
                    if (timerLayout.Length > 0)
                    {
                        // Bar lengths are measured against the active presentation's slide width
                        // and height.
                        float slideWidth = Slide.Application.ActivePresentation.PageSetup.SlideWidth;
                        float slideHeight = Slide.Application.ActivePresentation.PageSetup.SlideHeight;

                        switch (timerLayout)
                        {
                            case "VERTICAL":
                                {
                                    // A zero fraction gives a 1-point bar rather than 0.
                                    // Otherwise, for example, a fraction of 0.25 on a
                                    // 540-point-high slide gives a 135-point bar.
                                    if (fraction == 0)
                                        shape.Height = 1;
                                    else
                                        shape.Height = fraction * slideHeight;
                                    // Pins the bar to the bottom edge so that it grows upward: the
                                    // 135-point bar gets Top 405.
                                    shape.Top = slideHeight - shape.Height;
                                    break;
                                }
                            case "HORIZONTAL":
                                {
                                    // Horizontal bars change width only and Left is left alone, so
                                    // they grow from their current left edge.
                                    if (fraction == 0)
                                        shape.Width = 1;
                                    else
                                        shape.Width = fraction * slideWidth;
                                    break;
                                }
                            // Unknown layout values behave like VERTICAL, which matches the
                            // fallback in GetTimerLayout.
                            default:
                                {
                                    if (fraction == 0)
                                        shape.Height = 1;
                                    else
                                        shape.Height = fraction * slideHeight;
                                    shape.Top = slideHeight - shape.Height;
                                    break;
                                }
                        };
                        result = true;
                        break;
                    }
                }
            }
            return result;
        }

        public Shape GetTimerShape()
        {
            // Returns the first TIMER shape, with or without a layout tag; null when there is
            // none.
            Shape result = null;

            foreach (Shape shape in Slide.Shapes)
            {
                if (GetType(shape.Tags) == ObjectType.TIMER)
                {
                    result = shape;
                    break;
                }
            }

            return result;
        }

        // Results list management
        public bool HasResults()
        {
            List<int> resultsId = null;

            // Mirrors HasQuestions, but for the slide's EZ_RESULT_LIST_ID tag.
            return GetResultsId(out resultsId);
        }

        public bool GetResultsId(out List<int> resultsId)
        {
            // Uses the same comma-separated format and parsing rules as the question list.
            string resultlist = PowerPointHelpers.ValueForTag(Slide.Tags, "EZ_RESULT_LIST_ID");

            resultsId = new List<int>();
            if (resultlist.Length > 0)
            {
                string[] ids = resultlist.Split(',');

                for (int i = 0; i < ids.Length; i++)
                {
                    if (ids[i].Length > 0)
                        resultsId.Add(Convert.ToInt32(ids[i]));
                }
            }

            return resultsId.Count > 0;
        }

        public void SetResultsId(List<int> resultsId)
        {
            // Writes the same form that GetResultsId parses, with commas only between items.
            string rlist = "";
            for (int i = 0; i < resultsId.Count; i++)
            {
                rlist += resultsId[i].ToString();
                if (i < resultsId.Count - 1)
                    rlist += ",";
            }

            PowerPointHelpers.SetValueForTag(Slide.Tags, "EZ_RESULT_LIST_ID", rlist);
        }

        // ID reassignment
        public void ReassignResultsId(EzPresentation presentation)
        {

            // Unlike questions, each result id is checked on its own and gets its own fresh id
            // from GetNewResultId, so the results are not shifted as a block.
            List<int> results = null;

            if (GetResultsId(out results))
            {
                int idx;
                Result result;

                for (int i = 0; i < results.Count; i++)
                {
                    int idResult = results[i];
                    // Check if id exists in another result
                    if (presentation.FindResultById(idResult, out result, out idx))
                    {
                        if (result.SlideId != Slide.SlideID)
                        {
                            int idOffset = presentation.GetNewResultId();

                            // Reassign result id in slide
                            foreach (Shape shape in Slide.Shapes)
                            {
                                int shapeId = this.GetID(shape.Tags);
                                if (this.GetType(shape.Tags) == ObjectType.RESULT)
                                {
                                    // Only result shapes carrying exactly this id are retagged.
                                    // For example, id 4 with a new id of 9 gives an offset of 5,
                                    // so the shape becomes 9 while other result shapes keep their
                                    // ids.
                                    if (shapeId == idResult)
                                    {
                                        shapeId += (idOffset - idResult);
                                        PowerPointHelpers.SetValueForTag(shape.Tags, "EZ_ID", shapeId.ToString());
                                    }
                                }
                            }

                            // Create a new cloned result
                            Result newresult = (Result)result.Clone();
                            // The clone is moved to this slide and takes the new id; the found
                            // record itself is not changed here.
                            newresult.SlideId = Slide.SlideID;
                            newresult.Id += (idOffset - idResult);

                            presentation.Results.Add(newresult);
                            // The list tag is rewritten inside the loop after each change, rather
                            // than once at the end.
                            results[i] += (idOffset - idResult);

                            // Write back results id for new slide
                            SetResultsId(results);
                        }
                    }
                }
            }
        }

        // Type
        public ResultObjectType GetResultType(Tags tags)
        {
            // Maps EZ_SUBTYPE case-insensitively; empty or unrecognised values give UNKNOWN.
            ResultObjectType result = ResultObjectType.UNKNOWN;
            string type = PowerPointHelpers.ValueForTag(tags, "EZ_SUBTYPE");
            switch (type.ToUpper())
            {
                case "LABEL": result = ResultObjectType.LABEL; break;
                case "GRAPH": result = ResultObjectType.GRAPH; break;
                case "REPARTITION": result = ResultObjectType.REPARTITION; break;
                case "RANK": result = ResultObjectType.RANK; break;
                case "SHAPE": result = ResultObjectType.SHAPE; break;
                case "TABLE": result = ResultObjectType.TABLE; break;
                case "PODIUM": result = ResultObjectType.PODIUM; break;
                default: break;
            }
            return result;
        }

        public GraphType GetGraphType(Tags tags)
        {
            // Maps EZ_GRAPHTYPE case-insensitively to HISTOGRAM or SECTOR, and to UNKNOWN
            // otherwise.
            GraphType result = GraphType.UNKNOWN;
            string type = PowerPointHelpers.ValueForTag(tags, "EZ_GRAPHTYPE");
            switch (type.ToUpper())
            {
                case "HISTOGRAM": result = GraphType.HISTOGRAM; break;
                case "SECTOR": result = GraphType.SECTOR; break;
                default: break;
            }
            return result;
        }

        public ObjectType GetType(Tags tags)
        {
            // Every shape search in this class relies on this classifier. It overloads
            // object.GetType with a Tags parameter, so calls that pass an argument reach this
            // method.
            ObjectType result = ObjectType.UNKNOWN;
            string type = PowerPointHelpers.ValueForTag(tags, "EZ_TYPE");
            switch (type.ToUpper())
            {
                case "QUESTION": result = ObjectType.QUESTION; break;
                case "COUNTER": result = ObjectType.COUNTER; break;
                case "TIMER": result = ObjectType.TIMER; break;
                case "RESULT": result = ObjectType.RESULT; break;
                case "VOTEINDICATOR": result = ObjectType.VOTEINDICATOR; break;
                default: break;
            }
            return result;
        }

        // Id
        public int GetID(Tags tags)
        {
            // Returns -1 for a shape without an id; a non-numeric tag makes Convert.ToInt32 throw.
            string idString = PowerPointHelpers.ValueForTag(tags, "EZ_ID");
            if (idString.Length > 0)
            {
                return Convert.ToInt32(idString);
            }
            else return -1;
        }

        // Layout
        public void GenerateLayoutInfo(out List<EzLayout> layouts)
        {
            // Builds one entry for each non-empty paragraph of each shape that has a text frame,
            // then sorts the entries by shape top and line so the list reads top to bottom.
            layouts = new List<EzLayout>();

            foreach (Shape shape in Slide.Shapes)
            {
                if (shape.HasTextFrame == MsoTriState.msoTrue)
                {
                    TextRange textRange = shape.TextFrame.TextRange;

                    string text = shape.TextFrame.TextRange.Text;
                    char[] delims = new char[] { '\r', '\v' };
                    string[] answers = text.Split(delims);

                    for (int i = 0; i < answers.Length; i++)
                    {
                        if (answers[i].Length > 0)
                        {
                            EzLayout layout = new EzLayout();

                            layout.ShapeName = shape.Name;
                            layout.ShapeTop = shape.Top;
                            layout.Line = i + 1;
                            layout.Text = answers[i].Replace("\r", "");
                            layout.Text = answers[i].Replace("\v", "");
                            // The bullet type is read from the whole text range rather than from
                            // the single line, and only numbered bullets set HasPrefix.
                            switch (shape.TextFrame.TextRange.ParagraphFormat.Bullet.Type)
                            {
                                case PpBulletType.ppBulletNumbered: layout.HasPrefix = true; break;
                                case PpBulletType.ppBulletUnnumbered: layout.HasPrefix = false; break;
                                default: layout.HasPrefix = false; break;
                            }
                            // StripPrefix also removes typed prefixes such as "A) ", whatever
                            // HasPrefix says.
                            layout.Text = StripPrefix(layout.Text, true);
                            layouts.Add(layout);
                        }
                    }
                }
            }

            IComparer<EzLayout> comparer = new LayoutPositionComparer();
            layouts.Sort(comparer);
        }

        public class LayoutPositionComparer : IComparer<EzLayout>
        {
            /// <summary>
            /// Orders by ShapeTop, then by Line. Entries with equal top and line compare as equal,
            /// and List.Sort is not stable, so their relative order is not fixed.
            /// </summary>
            public int Compare(EzLayout x, EzLayout y)
            {
                if (x.ShapeTop < y.ShapeTop)
                    return -1;
                else if (x.ShapeTop > y.ShapeTop)
                    return 1;
                else
                {
                    if (x.Line < y.Line)
                        return -1;
                    else if (x.Line > y.Line)
                        return 1;
                    else
                    {
                        return 0;
                    }
                }
            }
        }
    }
}
