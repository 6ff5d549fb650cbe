/*
 * Wraps one open PowerPoint presentation for the voting add-in. It holds the question, result,
 * user, group and answer lists that slide shapes refer to by id. Slides are read through EzParser,
 * which maps tagged shapes to ids, and questions and results are redrawn through EzQuestion and
 * EzResult. Editing commands open modal forms, copy the edited object back into the lists,
 * regenerate the slide, then call UpdateResults and UpdateRibbon so that results point at the
 * current objects. In a slide show, StartShow opens the bases and EventManager, HandleSlide runs
 * on each slide change, and StartVote and StopVote drive a Vote object; in Internet mode a
 * separate STA thread runs MultiSite.DoJob until StopMultisite joins it.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

using PowerPoint = Microsoft.Office.Interop.PowerPoint;

using System.Runtime.InteropServices;

namespace TelnoRa
{
    /// <summary>
    /// Presentation-level state and commands; each PowerPoint presentation gets its own instance,
    /// built from the interop object.
    /// </summary>
    public class EzPresentation : BaseClient
    {
        /// <summary>
        /// The interop presentation; its slides, tags and name are read directly by several
        /// methods.
        /// </summary>
        public PowerPoint.Presentation Presentation { set; get; }
        public string Name { set; get; }
        public string Path { set; get; }
        /// <summary>
        /// Opened and Changed are only stored here; nothing in this class reads or sets them.
        /// </summary>
        public bool Opened { set; get; }
        public bool Changed { set; get; }
        public Settings Settings { set; get; }
        /// <summary>
        /// When true, StartShow and StopShow skip opening and closing the bases, a fixed serial
        /// number is used for Internet mode, and Vote is created in simulated mode.
        /// </summary>
        public bool Simulated { set; get; }
        /// <summary>
        /// Set from the SunVote base once it answers "OK", or to a fixed value when simulated;
        /// passed to MultiSite.SetCredentials with SessionName.
        /// </summary>
        public string SerialNumber { set; get; }
        public DeviceType DeviceType { set; get; }
        public DeviceOptions DeviceOptions { set; get; }
        public string Location { set; get; }
        /// <summary>
        /// INTERNET makes StartShow, StartVote, StopVote and the multisite methods also talk to
        /// MultiSite; any other mode keeps voting local.
        /// </summary>
        public VoteMode VoteMode { set; get; }
        public AuthenticationMode AuthenticationMode { set; get; }
        public string SessionName { set; get; }
        public string ResultName { set; get; }
        public string ResultDate { set; get; }
        /// <summary>
        /// Questions and Results are matched to slide shapes only by Id and SlideId, so ids must
        /// stay unique within each list.
        /// </summary>
        public List<Question> Questions { set; get; }
        public List<User> Users { set; get; }
        public List<Group> Groups { set; get; }
        /// <summary>
        /// One UserAnswers per question vote; StartVote replaces the voted entry for a question
        /// instead of adding a second one.
        /// </summary>
        public List<UserAnswers> Answers { set; get; }
        public List<Result> Results { set; get; }
        /// <summary>
        /// True between StartShow and StopShow; it guards both against running twice.
        /// </summary>
        public bool Show { set; get; }
        /// <summary>
        /// Slide shown in the running slide show, set by HandleSlide; StartVote and ToggleValue
        /// parse this slide, not the editing selection.
        /// </summary>
        public PowerPoint.Slide CurrentSlideShowSlide = null;
        /// <summary>
        /// The vote in progress, or null. It is created by StartVote and dropped by StopVote or by
        /// a failed start.
        /// </summary>
        public Vote Vote { set; get; }
        /// <summary>
        /// Guards StartVote and StopVote against repeated calls; set before the work so a nested
        /// call returns early.
        /// </summary>
        public bool VoteActive { set; get; }
        public EventManager EventManager { set; get; }
        public Bases Bases { set; get; }
        /// <summary>
        /// Slide ids seen at the previous slides selection; SelectionChanged compares against it to
        /// detect slides that were added or removed.
        /// </summary>
        private List<int> m_listSlideId = null;
        // new question create just before the form is submitted
        public Question LastCreatedQuestion { set; get; }

        // when a question is voted, it becomes the last voted question
        public Question LastVotedQuestion { set; get; }

        // the thread for Internet vote
        private Thread m_multisiteThread;
        /// <summary>
        /// Set true before the multisite thread starts and false by StopMultisite before it joins
        /// the thread.
        /// </summary>
        private bool m_multisiteThreadActive;

        private string dummy;

        /// <summary>
        /// Native OLE call that installs a message filter for the calling thread and returns the
        /// previous filter; the int result is an HRESULT.
        /// </summary>
        [DllImport("ole32.dll")]
        protected static extern int CoRegisterMessageFilter(
            IMessageFilter lpMessageFilter, out IMessageFilter lplpMessageFilter);

        /// <summary>
        /// Sets defaults for a presentation that has no saved settings yet; Load later overwrites
        /// them from Settings.
        /// </summary>
        public EzPresentation(PowerPoint.Presentation presentation)
        { 
            Presentation = presentation;
            // The name is copied once here, so later trace messages use the name the presentation
            // had when it was opened.
            Name = presentation.Name;
            Settings = new Settings(Presentation);
            Questions = new List<Question>();
            Users = new List<User>();
            Groups = new List<Group>();
            Answers = new List<UserAnswers>();
            Results = new List<Result>();
            // EventManager and Bases both receive this instance, so they must be built after the
            // lists they may touch.
            EventManager = new EventManager(this);
            Bases = new Bases(this);
            // Defaults: a real SunVote device, the default location, anonymous voters and
            // localized placeholder session and result names.
            this.Simulated = false;
            this.DeviceType = DeviceType.SUNVOTE;
            this.DeviceOptions = new DeviceOptions();
            this.Location = Address.DEFAULT_LOCATION;
            this.AuthenticationMode = AuthenticationMode.ANONYMOUS;
            this.SessionName = Locale.GetString("Users_Unnamed_Session");
            this.ResultName = Locale.GetString("Result_Unnamed");
            // Runs last, once every property Bases might read has been set.
            Bases.Initialize();
        }

        /// <summary>
        /// Pushes this presentation's state into the add-in ribbon; called after each command that
        /// changes questions or results.
        /// </summary>
        public void UpdateRibbon()
        {
            Ribbon ribbon = (Ribbon)Globals.ThisAddIn.Ribbon;
            ribbon.Update(this);
        }

        /// <summary>
        /// Returns one more than the highest Id in use, or 1 for an empty list. Gaps are not
        /// reused: for ids 3, 1, 7 the loop gives 4, stays 4, then gives 8.
        /// </summary>
        public int GetNewQuestionId()
        {
            int newId = 1;
            foreach (Question question in Questions)
            {
                if (question.Id >= newId)
                {
                    newId = question.Id + 1;
                }
            }
            return newId;
        }

        /// <summary>
        /// Looks up a question by Id and also returns its position in Questions; on a miss,
        /// question is null, listindex is -1 and the result is false. With duplicate ids the first
        /// match wins.
        /// </summary>
        public bool FindQuestionById(int id, out Question question, out int listindex)
        {
            bool retVal = false;
            listindex = -1;
            // Find and IndexOf compare differently (by Id, then by reference), but both return the
            // same element because IndexOf is given the found object.
            question = Questions.Find(q => q.Id == id);

            if (question != null)
            {
                listindex = Questions.IndexOf(question);
                retVal = true;
            }
            return retVal;
        }

        /// <summary>
        /// Reference lookup: a deep clone of a question gives -1 even when its Id matches.
        /// </summary>
        public int FindIndexFromQuestion(Question question)
        {
            return Questions.IndexOf(question);
        }

        /// <summary>
        /// Collects the questions whose ids are tagged on the slide, in the parser's order; ids
        /// that have no entry in Questions are skipped, and the list is empty when the slide has
        /// none.
        /// </summary>
        public List<Question> FindQuestionsFromSlide( PowerPoint.Slide slide)
        {
            List<Question> questions = new List<Question>();

            EzParser parser = new EzParser(slide);
            List<int> idList;
            if (parser.GetQuestionsId(out idList))
            {
                foreach (int id in idList)
                {
                    Question q;
                    int listindex;
                    if (FindQuestionById(id, out q, out listindex))
                    {
                        questions.Add(q);
                    }
                }
            }

            return questions;
        }

        /// <summary>
        /// Distinct non-empty themes in first-seen order. For themes "A", "", "B", "A" the result
        /// is ["A", "B"].
        /// </summary>
        public List<string> Themes()
        {
            List<string> themes = new List<string>();

            foreach (Question question in Questions)
            {
                // List<string>.Find returns null when nothing matches, so a null result means the
                // theme is not yet in the list.
                if (question.Theme != "" && themes.Find( s => s == question.Theme) == null)
                {
                    themes.Add(question.Theme);
                }
            }
            return themes;
        }

        /// <summary>
        /// Exact, case-sensitive match; passing "" returns the questions that have no theme.
        /// </summary>
        public List<Question> FindQuestionsWithTheme(string theme)
        {
            List<Question> questions = new List<Question>();
            foreach (Question question in Questions)
            {
                if (question.Theme == theme)
                {
                    questions.Add(question);
                }
            }
            return questions;
        }

        /// <summary>
        /// Same rule as GetNewQuestionId applied to Results: highest Id plus one, or 1 when the
        /// list is empty.
        /// </summary>
        public int GetNewResultId()
        {
            int newId = 1;
            foreach (Result r in Results)
            {
                if (r.Id >= newId)
                {
                    newId = r.Id + 1;
                }
            }
            return newId;
        }

        /// <summary>
        /// A question counts as voted only if some UserAnswers for it has Voted set; an entry
        /// created but never marked voted does not count.
        /// </summary>
        public bool WasQuestionVoted(Question question)
        {
            return FindUserAnswersForQuestion(question) != null;
        }

        public UserAnswers FindUserAnswersForQuestion(Question question)
        {
            // Matches by question Id, not by reference, so it still works after the question has
            // been replaced by a clone.
            return Answers.Find(answers => answers.Question.Id == question.Id && answers.Voted == true);
        }

        /// <summary>
        /// Result counterpart of FindQuestionById: null, -1 and false when the id is unknown.
        /// </summary>
        public bool FindResultById(int id, out Result result, out int listindex)
        {
            bool retVal = false;
            listindex = -1;
            result = Results.Find(r => r.Id == id);

            if (result != null)
            {
                listindex = Results.IndexOf(result);
                retVal = true;
            }
            return retVal;
        }

        public int FindIndexFromResult(Result result)
        {
            return Results.IndexOf(result);
        }

        /// <summary>
        /// Result counterpart of FindQuestionsFromSlide: tagged result ids that are not in Results
        /// are skipped.
        /// </summary>
        public List<Result> FindResultsFromSlide(PowerPoint.Slide slide)
        {
            List<Result> results = new List<Result>();

            EzParser parser = new EzParser(slide);
            List<int> idList;
            if (parser.GetResultsId(out idList))
            {
                foreach (int id in idList)
                {
                    Result r;
                    int listindex;
                    if (FindResultById(id, out r, out listindex))
                    {
                        results.Add(r);
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// Rebuilds Groups from the group names on Users, one Group per distinct non-empty name, in
        /// first-seen order; any previous Group objects are discarded.
        /// </summary>
        public void UpdateGroupList()
        {
            Groups.Clear();
            foreach (User user in Users)
            {
                if (user.Group != "" && Groups.Find( g => g.Name == user.Group) == null)
                {
                    Groups.Add(new Group(user.Group));
                }
            }
        }

        /// <summary>
        /// PowerPoint collections start at 1, so [1] is the first selected slide. Returns null when
        /// the active window has no slide selected.
        /// </summary>
        public PowerPoint.Slide GetCurrentSlide()
        {
            if (Globals.ThisAddIn.Application.ActiveWindow.Selection.SlideRange.Count > 0 )
            {
                return Globals.ThisAddIn.Application.ActiveWindow.Selection.SlideRange[1];
            }
            return null;
        }
     
        /// <summary>
        /// Reads the stored settings into this instance's properties; it always returns true.
        /// </summary>
        public bool Load()
        {
            Utilities.Trace("Loading Settings for " + Name);
            Settings.Read(this);
            return true;
        }

        /// <summary>
        /// Writes the current state through Settings; it always returns true.
        /// </summary>
        public bool Save()
        {
            Utilities.Trace("Saving Settings for " + Name);
            Settings.Write(this);
            return true;
        }

        /** Called when current selection in the PowerPoint object model changes.
         *  @param[in, out] Selection Object that receive selection.
         */
        public void SelectionChanged(PowerPoint.Selection Sel)
        {
            Utilities.Trace("SelectionChanged");
            // The type is read before UpdateRibbon so that the switch acts on the selection as it
            // was when the event fired.
            PowerPoint.PpSelectionType type = Sel.Type;
           
            UpdateRibbon();

            switch (type)
            {
                // When text is edited, labels typed into the slide are copied back into the
                // matching question and its answers, so the model follows edits made directly on
                // the slide.
                case PowerPoint.PpSelectionType.ppSelectionText:
                    // ShapeRange[1] is taken but not used; this still requires the selection to
                    // contain at least one shape.
                    PowerPoint.Shape shape = Sel.ShapeRange[1];
                    PowerPoint.Slide slide = Sel.SlideRange[1];
                    
                    EzParser parser = new EzParser(slide);
                    if (parser.HasQuestions())
                    {
                        List<int> idList;
                        if (parser.GetQuestionsId(out idList))
                        {
                            foreach (int i in idList)
                            {
                                int id = i;
                                Question question;
                                int listindex;
                                if (FindQuestionById(id, out question, out listindex))
                                {
                                    string label;
                                    int j;
                                    string answerLabel;
                                    
                                    if (parser.GetQuestionLabel(id, out label))
                                    {
                                        question.Label = label;
                                    }
                                    if (question.HasAnswers())
                                    {
                                        // Answers are matched by position: answer j takes the
                                        // label the parser finds for index j of that question. A
                                        // missing label leaves the old one in place.
                                        for (j = 0; j < question.Answers().Count; j++)
                                        {
                                            if (parser.GetAnswerLabel(id, j, out answerLabel))
                                            {
                                                question.Answers()[j].Label = answerLabel;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // unknow question, what can we do?
                                }
                            }
                        }
                    }
                    if (parser.HasResults())
                    {
                    }
                    break;
                // Slides selection is where pasted, duplicated and deleted slides show up. The
                // current ids are compared with the snapshot from the last call.
                case PowerPoint.PpSelectionType.ppSelectionSlides:
                    // list id before
                    List<int> listSlideId = new List<int>();
                    // On the first slides selection the snapshot is empty, so every slide in the
                    // presentation is treated as newly added.
                    if (m_listSlideId == null)
                    {
                        m_listSlideId = new List<int>();
                    }
                    foreach (PowerPoint.Slide s in Presentation.Slides)
                    {
                        listSlideId.Add(s.SlideID);
                    }
                    
                    // fond new id ?
                    foreach (int i in listSlideId)
                    {
                        int id = i;
                        // Slides new since the snapshot have their tagged question and result ids
                        // reassigned by the parser; this keeps a copied slide from sharing ids
                        // with its source.
                        if (m_listSlideId.IndexOf(id) < 0)
                        {
                            Utilities.Trace("Added slide " + id);
                            PowerPoint.Slide s = Presentation.Slides.FindBySlideID(id);
                            if ( s != null)
                            {
                                parser = new EzParser(s);
                                if (parser.HasQuestions())
                                {
                                    parser.ReassignQuestionsId(this);
                                }
                                if (parser.HasResults())
                                {
                                    parser.ReassignResultsId(this);
                                }
                            }
                        }
                    }
                        
                    // lost ids ?
                    foreach (int i in m_listSlideId)
                    {
                        int id = i;
                        // A slide that is gone takes its questions and results with it.
                        // UpdateResults then drops the removed questions from the results on other
                        // slides.
                        if (listSlideId.IndexOf(id) < 0)
                        {
                            Utilities.Trace("Removed slide " + id);
                            Questions.RemoveAll(q => q.SlideId == id);
                            Results.RemoveAll(r => r.SlideId == id);
                            UpdateResults();
                        }
                    }

                    // update the list
                    m_listSlideId = new List<int>(listSlideId);
                    break;
                default:
                    break;
            }
        }

        /** Handle an event when the slide change.
         */
        public void HandleSlide(PowerPoint.Slide slide)
        {
            // Stops any vote still running on the previous slide before the new slide is read.
            EventManager.PostEvent(new Event(EventType.STOP_VOTE, null));
            CurrentSlideShowSlide = slide;
            
            HandleQuestion(slide);
            // Results on the slide are redrawn from the real answers (not simulated) each time it
            // comes up.
            HandleResults(slide, false);
        }

        /** Handle a new question.
         *  A new question generates timer initialization.
         */
        public void HandleQuestion(PowerPoint.Slide slide)
        {
            // Only the first question id on the slide is used; any other question on the same
            // slide is ignored during the show.
            EzParser parser = new EzParser(slide);
            if (parser.HasQuestions())
            {
                List<int> idList;
                if (parser.GetQuestionsId(out idList))
                {
                    Question question;
                    int listindex;
                    if (FindQuestionById(idList[0], out question, out listindex))
                    {
                        // Marks the question as current even before any vote, so listeners
                        // notified next see this question.
                        LastVotedQuestion = question;
                        EventManager.NotifyQuestionChange();
                        // A question with a positive timeout has its on-slide timer set to 1f when
                        // its slide is shown.
                        if (question.Options.Timeout > 0)
                        {
                            parser.SetTimerValue(1f);
                        }
                        // Answers left from an earlier vote keep their counter; a question not yet
                        // voted shows "0".
                        if (!WasQuestionVoted(question))
                        {
                            parser.SetCounterValue("0");
                        }
                        // An automatic start happens only the first time; a question that has
                        // already been voted needs an explicit START_VOTE.
                        if (!WasQuestionVoted(question) && question.Options.StartVoteAutomatically)
                        {
                            EventManager.PostEvent(new Event(EventType.START_VOTE, null));
                        }
                    }
                }
            }
        }

        /** Handle a new result.
         *  @param[in, out] slide The current Powerpoint slide
         *  @param[in] simulate True if make a simulation
         */
        public void HandleResults(PowerPoint.Slide slide, bool simulate)
        {
            // Each result on the slide is attached to the shared Answers list, then redrawn, with
            // simulated data when simulate is true.
            EzParser parser = new EzParser(slide);
            if (parser.HasResults())
            {
                List<int> idList;
                if (parser.GetResultsId(out idList))
                {
                    foreach (int i in idList)
                    {
                        int id = i;
                        int listindex;
                        Result result;
                        if (FindResultById(id, out result, out listindex))
                        {
                            // Assigns the same list object, so the result sees answers added to
                            // Answers later as well.
                            result.Answers = Answers;
                            EzResult ezResult = new EzResult(result, slide);
                            ezResult.Generate(simulate?EzResult.GenerationType.SIMULATE:EzResult.GenerationType.NORMAL);
                        }
                    }
                }
            }
        }

        /** General Settings to configure the instance (serial port, ...).
         */
        public void ConfigureGeneralSettings()
        {
            GeneralSettingsForm form = new GeneralSettingsForm();
            form.ShowDialog();
        }

        /** User management.
         */
        public void ConfigureUsers()
        {
            // The users form edits Users in place; on OK, UpdateResults points every result at the
            // current user objects.
            UsersForm form = new UsersForm(this);
            if (form.ShowDialog() == DialogResult.OK)
            {
                UpdateResults();
            }
        }

        /** Analysis from result.
         */
        public void Analysis()
        {
            AnalysisForm form = new AnalysisForm(this);
            form.ShowDialog();
        }

        /** Can use wizard with the slide ?
         */
        public bool CanUseWizard(PowerPoint.Slide slide)
        {
            // True when the parser finds at least one layout on the slide that the question wizard
            // can use.
            List<EzLayout> layouts = null;
            EzParser parser = new EzParser(slide);
            parser.GenerateLayoutInfo(out layouts);

            return layouts.Count > 0;
        }

        /** Delete all questions on the slide.
         */
        public bool DeleteQuestions(PowerPoint.Slide slide)
        {
            // The return value is always true; questions whose ids are not found are skipped.
            bool retVal = true;

            EzParser parser = new EzParser(slide);
            if (parser.HasQuestions())
            {
                List<int> idList;
                if (parser.GetQuestionsId(out idList))
                {
                    foreach (int i in idList)
                    {
                        int id = i;
                        int listindex;
                        Question question;
                        // The index is looked up again for each id, so removing one question does
                        // not invalidate the index used for the next.
                        if (FindQuestionById(id, out question, out listindex))
                        {
                            // Removes the question's shapes and tags from the slide before the
                            // question leaves the list.
                            EzQuestion ezQuestion = new EzQuestion(question, slide, false);
                            ezQuestion.Delete();
                            Questions.RemoveAt(listindex);
                        }
                    }
                }
            }
            // Results that referred to the deleted questions lose them here, and their shapes are
            // cleaned up if no question remains.
            UpdateResults();
            UpdateRibbon();
            return retVal;
        }

        /** Cleanup the presentation
         */
        public bool CleanupPresentation()
        {
            // Removes every tag whose name starts with "EZ_" from all slides, all shapes and the
            // presentation, then empties Questions and Results. Users, groups and answers are
            // kept.
            int nb = 0;
            foreach (PowerPoint.Slide slide in Presentation.Slides)
            {
                nb = slide.Tags.Count;
                // Tag collections are indexed from 1 and shrink on delete, so walking from Count
                // down to 1 leaves the indexes still to visit unchanged. Going upward would skip
                // the tag that moves into a deleted slot.
                while (nb > 0)
                {
                    if (slide.Tags.Name(nb).StartsWith("EZ_"))
                    {
                        slide.Tags.Delete(slide.Tags.Name(nb));
                    }
                    nb--;
                }
                foreach (PowerPoint.Shape shape in slide.Shapes)
                {
                    nb = shape.Tags.Count;
                    while (nb > 0)
                    {
                        if (shape.Tags.Name(nb).StartsWith("EZ_"))
                        {
                            shape.Tags.Delete(shape.Tags.Name(nb));
                        }
                        nb--;
                    }
                }
            }
            nb = Presentation.Tags.Count;
            while (nb > 0)
            {
                if (Presentation.Tags.Name(nb).StartsWith("EZ_"))
                {
                    Presentation.Tags.Delete(Presentation.Tags.Name(nb));
                }
                nb--;
            }
            Questions.Clear();
            Results.Clear();
            return true;
        }

        /** Question options
         */
        public bool QuestionOptions(PowerPoint.Slide slide)
        {
            // Always returns true, whether or not the dialog was confirmed.
            bool retVal = true;

            EzParser parser = new EzParser(slide);
            if (parser.HasQuestions())
            {
                List<int> idList;
                if (parser.GetQuestionsId(out idList))
                {
                    Question q;
                    int listindex;
                    // The form edits the options of the first question on the slide, but on OK
                    // those options are applied to every question in the presentation.
                    if (FindQuestionById(idList[0], out q, out listindex))
                    {
                        VoteOptionsForm form = new VoteOptionsForm(q);
                        if (form.ShowDialog() == DialogResult.OK)
                        {
                            foreach (Question question in Questions)
                            {
                                // Each question is redrawn on its own slide, found by its stored
                                // SlideId.
                                PowerPoint.Slide s = Presentation.Slides.FindBySlideID(question.SlideId);
                                // Each question gets its own deep clone, so no two questions share
                                // one VoteOptions object that a later edit would change for all of
                                // them.
                                question.Options = (VoteOptions)Utilities.DeepClone(form.Question.Options);
                                EzQuestion ezQuestion = new EzQuestion(question, s, false);
                                ezQuestion.Generate();
                            }
                        }
                    }
                }
            }
            return retVal;
        }

        /** Create or update the current question.
         *  @param[in] slide The PowerPoint slide
         *  @param[in] options The initial options
         *  @returns boolean Success
         */
        public bool CreateorUpdateQuestion(PowerPoint.Slide slide, QuestionCreateOptions options= null)
        {
            // Returns true only when a form was confirmed and the question list changed.
            // createResult records whether the type form asked for a result slide as well.
            bool retVal = false;
            bool createResult = false;

            List<EzLayout> layouts = null;
            EzParser parser = new EzParser(slide);
            // The layouts found on the slide are passed to the forms so the wizard can place
            // answers into existing placeholders.
            parser.GenerateLayoutInfo(out layouts);

            // A slide that already has a question is edited; otherwise a new question is created.
            if (parser.HasQuestions())
            {
                List<int> idList;
                if (parser.GetQuestionsId(out idList))
                {
                    bool success = false;
                    Question question;
                    int listindex;
                    // Only the first question id on the slide is edited.
                    if (FindQuestionById(idList[0], out question, out listindex))
                    {
                        // Each case casts to the subclass that matches Type; a question whose Type
                        // disagrees with its runtime class would throw InvalidCastException here.
                        switch (question.Type)
                        {
                            case QuestionType.QCM:
                                QuestionQCM questionQCM = (QuestionQCM)question;
                                QuestionQCMForm questionQCMForm = new QuestionQCMForm(this, questionQCM.Id, questionQCM, layouts);
                                if (questionQCMForm.ShowDialog() == DialogResult.OK)
                                {
                                    success = true;
                                    // The form's object is deep-cloned, so the stored question is
                                    // not shared with the form.
                                    question = (Question)Utilities.DeepClone(questionQCMForm.Question);
                                    dummy = questionQCMForm.Question.Label;
                                }
                                break;
                            case QuestionType.SORTEDQCM:
                                QuestionSortedQCM questionSortedQCM = (QuestionSortedQCM)question;
                                QuestionSortedQCMForm questionSortedQCMForm = new QuestionSortedQCMForm(this, questionSortedQCM.Id, questionSortedQCM, layouts);
                                if (questionSortedQCMForm.ShowDialog() == DialogResult.OK)
                                {
                                    success = true;
                                    question = (Question)Utilities.DeepClone(questionSortedQCMForm.Question);
                                    dummy = questionSortedQCMForm.Question.Label;
                                }
                                break;
                            case QuestionType.RANK:
                                QuestionRank questionRank = (QuestionRank)question;
                                QuestionRankForm questionRankForm = new QuestionRankForm(this, questionRank.Id, questionRank, layouts);
                                if (questionRankForm.ShowDialog() == DialogResult.OK)
                                {
                                    success = true;
                                    question = (Question)Utilities.DeepClone(questionRankForm.Question);
                                    dummy = questionRankForm.Question.Label;
                                }
                                break;
                            case QuestionType.VALUE:
                                QuestionValue questionValue = (QuestionValue)question;
                                QuestionValueForm questionValueForm = new QuestionValueForm(this, questionValue.Id, questionValue, layouts);
                                if (questionValueForm.ShowDialog() == DialogResult.OK)
                                {
                                    success = true;
                                    question = (Question)Utilities.DeepClone(questionValueForm.Question);
                                    dummy = questionValueForm.Question.Label;
                                }
                                break;
                            case QuestionType.GRADE:
                                QuestionGrade questionGrade = (QuestionGrade)question;
                                QuestionGradeForm questionGradeForm = new QuestionGradeForm(this, questionGrade.Id, questionGrade, layouts);
                                if (questionGradeForm.ShowDialog() == DialogResult.OK)
                                {
                                    success = true;
                                    question = (Question)Utilities.DeepClone(questionGradeForm.Question);
                                    dummy = questionGradeForm.Question.Label;
                                }
                                break;
                            case QuestionType.ASSEMBLY:
                                QuestionAssembly questionAssembly = (QuestionAssembly)question;
                                QuestionAssemblyForm questionAssemblyForm = new QuestionAssemblyForm(this, questionAssembly.Id, questionAssembly, layouts);
                                if (questionAssemblyForm.ShowDialog() == DialogResult.OK)
                                {
                                    success = true;
                                    question = (Question)Utilities.DeepClone(questionAssemblyForm.Question);
                                    dummy = questionAssemblyForm.Question.Label;
                                }
                                break;
                            case QuestionType.BET:
                                QuestionBet questionBet = (QuestionBet)question;
                                QuestionBetForm questionBetForm = new QuestionBetForm(this, questionBet.Id, questionBet, layouts);
                                if (questionBetForm.ShowDialog() == DialogResult.OK)
                                {
                                    success = true;
                                    question = (Question)Utilities.DeepClone(questionBetForm.Question);
                                    dummy = questionBetForm.Question.Label;
                                }
                                break;
                            default:
                                break;
                        }
                        if (success)
                        {
                            // The clone replaces the old object at the same index. Other holders
                            // of the old reference, such as results, are repointed by
                            // UpdateResults at the end.
                            Questions[listindex] = question;
                            EzQuestion ezQuestion = new EzQuestion(question, slide, false);
                            ezQuestion.Generate();
                            // LastCreatedQuestion is a separate copy, so later edits to the live
                            // question do not change it.
                            LastCreatedQuestion = (Question)Utilities.DeepClone(question);
                            retVal = true;
                        }
                    }
                }
            }
            else
            {
                // new question...
                if (options == null)
                {
                    // With no options given, the type form chooses the kind of question and
                    // whether to use the wizard.
                    QuestionTypeForm questionTypeForm = new QuestionTypeForm(this, layouts);
                    if (questionTypeForm.ShowDialog() == DialogResult.OK)
                    {
                        createResult = questionTypeForm.CreateResult;
                        Question question = (Question)Utilities.DeepClone(questionTypeForm.Question);
                        // The slide link is set here and is how ClearResults, QuestionOptions and
                        // slide deletion find the question later.
                        question.SlideId = slide.SlideID;
                        Questions.Add(question);
                        EzQuestion ezQuestion = new EzQuestion(question, slide, questionTypeForm.Wizard);
                        ezQuestion.Generate();
                        LastCreatedQuestion = (Question)Utilities.DeepClone(question);
                        if (createResult)
                        {
                            // Chained result creation runs after the question is already in
                            // Questions, so the result form can offer it.
                            CreateorUpdateResult(slide);
                        }
                        retVal = true;
                    }
                }
                else
                {
                    Question question = null;
                    // The wizard is switched off when the slide has no usable layout, and each
                    // form then receives null instead of layouts.
                    if (layouts == null || layouts.Count == 0) options.Wizard = false;
                    
                    switch (options.Type)
                    {
                        case QuestionType.QCM:
                            QuestionQCMForm questionQCMForm = new QuestionQCMForm(this, options.Wizard ? layouts : null);
                            if (questionQCMForm.ShowDialog() == DialogResult.OK)
                            {
                                question = (Question)Utilities.DeepClone(questionQCMForm.Question);
                                dummy = questionQCMForm.Question.Label;
                                retVal = true;
                            }
                            break;
                        case QuestionType.SORTEDQCM:
                            QuestionSortedQCMForm questionSortedQCMForm = new QuestionSortedQCMForm(this, options.Wizard ? layouts : null);
                            if (questionSortedQCMForm.ShowDialog() == DialogResult.OK)
                            {
                                question = (Question)Utilities.DeepClone(questionSortedQCMForm.Question);
                                dummy = questionSortedQCMForm.Question.Label;
                                retVal = true;
                            }
                            break;
                        case QuestionType.RANK:
                            QuestionRankForm questionRankForm = new QuestionRankForm(this, options.Wizard ? layouts : null);
                            if (questionRankForm.ShowDialog() == DialogResult.OK)
                            {
                                question = (Question)Utilities.DeepClone(questionRankForm.Question);
                                dummy = questionRankForm.Question.Label;
                                retVal = true;
                            }
                            break;
                        case QuestionType.VALUE:
                            QuestionValueForm questionValueForm = new QuestionValueForm(this, options.Wizard ? layouts : null);
                            if (questionValueForm.ShowDialog() == DialogResult.OK)
                            {
                                question = (Question)Utilities.DeepClone(questionValueForm.Question);
                                dummy = questionValueForm.Question.Label;
                                retVal = true;
                            }
                            break;
                        case QuestionType.GRADE:
                            QuestionGradeForm questionGradeForm = new QuestionGradeForm(this, options.Wizard ? layouts : null);
                            if (questionGradeForm.ShowDialog() == DialogResult.OK)
                            {
                                question = (Question)Utilities.DeepClone(questionGradeForm.Question);
                                dummy = questionGradeForm.Question.Label;
                                retVal = true;
                            }
                            break;
                        case QuestionType.ASSEMBLY:
                            QuestionAssemblyForm questionAssemblyForm = new QuestionAssemblyForm(this, options.Wizard ? layouts : null);
                            if (questionAssemblyForm.ShowDialog() == DialogResult.OK)
                            {
                                question = (Question)Utilities.DeepClone(questionAssemblyForm.Question);
                                dummy = questionAssemblyForm.Question.Label;
                                retVal = true;
                            }
                            break;
                        case QuestionType.BET:
                            QuestionBetForm questionBetForm = new QuestionBetForm(this, options.Wizard ? layouts : null);
                            if (questionBetForm.ShowDialog() == DialogResult.OK)
                            {
                                question = (Question)Utilities.DeepClone(questionBetForm.Question);
                                dummy = questionBetForm.Question.Label;
                                retVal = true;
                            }
                            break;
                        default:
                            break;
                    }
                    if (retVal && question != null)
                    {
                        question.SlideId = slide.SlideID;
                        Questions.Add(question);
                        // The wizard is used only if it was requested and the form actually chose
                        // a layout; otherwise the question is generated without one.
                        EzQuestion ezQuestion = new EzQuestion(question, slide, (options.Wizard && question.Layout != null));
                        ezQuestion.Generate();
                        LastCreatedQuestion = (Question)Utilities.DeepClone(question);
                    }
                }
            }
            // Runs on every path, cancelled dialogs included.
            UpdateResults();
            UpdateRibbon();
            return retVal;
        }

        /** Get the selected result id.
         */
        public bool GetSelectedResultId(PowerPoint.Slide slide, ref int resultId)
        {
            bool found = false;
            // Only a shapes selection is checked; slide or text selections return false and leave
            // resultId as it was.
            if (slide.Application.ActiveWindow.Selection.Type == PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                EzParser parser = new EzParser(slide);
                foreach (PowerPoint.Shape shape in slide.Application.ActiveWindow.Selection.ShapeRange)
                {
                    if (parser.GetType(shape.Tags) == ObjectType.RESULT)
                    {
                        resultId = parser.GetID(shape.Tags);
                        found = true;
                        break;
                    }
                }
            }
            return found;
        }

        /** Clear all results from all slides.
         */
        public void ClearResults()
        {
            // Resets the on-slide counter of every question to "0", then clears each result's
            // answers and redraws it empty. Questions or results whose slide no longer exists are
            // skipped. The Answers list itself is not changed here.
            foreach (Question question in Questions)
            {
                PowerPoint.Slide slide = Presentation.Slides.FindBySlideID(question.SlideId);
                if (slide != null)
                {
                    EzParser parser = new EzParser(slide);
                    parser.SetCounterValue("0");
                }
            }
            foreach (Result result in Results)
            {
                result.ResetAnswers();
                PowerPoint.Slide slide = Presentation.Slides.FindBySlideID(result.SlideId);
                if (slide != null)
                {
                    EzResult ezResult = new EzResult(result, slide);
                    ezResult.Generate(EzResult.GenerationType.CLEAR);
                }
            }
        }

        /** Create or Update a Result.
         *  Open the Retsult form.
         */
        public bool CreateorUpdateResult(PowerPoint.Slide slide)
        {
            bool retVal = false;
            EzParser parser = new EzParser(slide);
            ResultForm resultForm = null;

            // On a slide with results, the form edits the selected result shape or, if none is
            // selected, the first result id. The form is given all ids on the slide.
            if (parser.HasResults())
            {
                int resultId = 0;
                List<int> idList;
                if (parser.GetResultsId(out idList))
                {
                    Result result = null;
                    if (! GetSelectedResultId(slide, ref resultId))
                    {
                        resultId = idList[0];
                    }
                    int listindex;
                    // An id that is not in Results leaves resultForm null, so no dialog opens.
                    if (FindResultById(resultId, out result, out listindex))
                    {
                        resultForm = new ResultForm(this, result, idList);
                    }
                }
            }
            else
            {
                // A slide without results starts a new Result, with the next free id and this
                // slide's id, and no list of existing ids.
                Result result = new Result(this);
                result.Id = GetNewResultId();
                result.SlideId = slide.SlideID;
                resultForm = new ResultForm(this, result, null);
            }
            if (resultForm != null)
            {
                if (resultForm.ShowDialog() == DialogResult.OK)
                {
                    int index;
                    // The form reports each result it touched with a state, and each state is
                    // applied to Results and to the slide in turn.
                    foreach (ResultEditionState state in resultForm.ResultEditionStates)
                    {
                        switch (state.State)
                        {
                            case ResultEditionState.EState.ADDED:
                                // An added result is stored as a clone, and only if it refers to
                                // at least one question; an empty result is dropped without
                                // drawing anything.
                                Result result = (Result)state.Result.Clone();
                                if (result.RelatedQuestions().Count > 0)
                                {
                                    Results.Add(result);
                                    EzResult ezResult = new EzResult(result, slide);
                                    ezResult.Generate(EzResult.GenerationType.SIMULATE);
                                }
                                break;
                            case ResultEditionState.EState.MODIFIED:
                                Result oldResult;
                                // A modified result replaces the stored one at the same index and
                                // is redrawn with simulated data.
                                if (FindResultById(state.Result.Id, out oldResult, out index))
                                {
                                    Result newResult = (Result)state.Result.Clone();
                                    Results[index] = newResult;
                                    EzResult ezResult = new EzResult(newResult, slide);
                                    ezResult.Generate(EzResult.GenerationType.SIMULATE);
                                }
                                break;
                            case ResultEditionState.EState.REMOVED:
                                Result tmpResult;
                                if (FindResultById(state.Result.Id, out tmpResult, out index))
                                {
                                    // Shapes are removed from the slide before the result leaves
                                    // the list.
                                    EzResult ezResult = new EzResult(tmpResult, slide);
                                    ezResult.Cleanup();
                                    Results.Remove(tmpResult);
                                }
                                break;
                        }
                    }
                }
            }
            UpdateRibbon();
            return retVal;
        }

        /** Update the result.
         *  Update questions and users which have changed.
         */
        public void UpdateResults()
        {
            // update or remove a question if it has been changed
            foreach (Result result in Results)
            {
                // Result question entries are replaced by the live objects with the same Id, so
                // edits made through CreateorUpdateQuestion reach the results.
                for (int i = 0; i < result.Questions.Count; i++)
                {
                    foreach (Question question in Questions)
                    {
                        if (result.Questions[i].Id == question.Id)
                        {
                            result.Questions[i] = question;
                        }
                    }
                }
                // remove if dont exist anymore 
                result.Questions.RemoveAll(q => Questions.Find( q2 => q.Id == q2.Id) == null);

                // cleanup if no more questions
                if (result.RelatedQuestions().Count == 0)
                {
                    PowerPoint.Slide slide = Presentation.Slides.FindBySlideID(result.SlideId);
                    if (slide != null)
                    {
                        EzResult ezResult = new EzResult(result, slide);
                        ezResult.Cleanup();
                    }

                }
                
                // update users and groups
                result.AvailableUsers = GetAvailableUsers();
                for (int i = 0; i < result.Users.Count; i++)
                {
                    foreach (User user in result.AvailableUsers)
                    {
                        if ( result.Users[i].Id == user.Id)
                        {
                            result.Users[i] = user;
                        }
                    }
                }
                // Users that are no longer available are dropped from the result.
                result.Users.RemoveAll( u => result.AvailableUsers.Find(u2 => u.Id == u2.Id) == null);
            }
        }

        public void SaveUsersAnswers()
        {
            // Stores Answers under the presentation name, session name, result name and date;
            // ResultDate keeps whatever value it had if the name dialog was cancelled in
            // StartShow.
            List<string> results = Utilities.GetResults(Presentation.Name);
            // save results
            TelnoRa.Settings.WriteUserAnswers(Presentation.Name, SessionName, ResultName, ResultDate, Answers);
        }

        public void LoadUsersAnswers()
        {
        }

        // called by Bases when an answer is received
        public void ReceivedAnswer(UserAnswer answer)
        {
        }

        /** Called by Bases when a message has been received
         */
        public void ReceivedMessage(BaseMessage message)
        {
            // Only an "OK" status acts: the base's serial number is read, then the multisite
            // session starts with it. In Internet mode this is how StartShow continues for a
            // SunVote device.
            if (message.Status == "OK")
            {
                SerialNumber = Bases.SunVoteBase.SerialNumber();
                StartMultisite();
            }
        }

        /** Start PowerPoint slide show.
         */
        public void StartShow()
        {
            // Runs once per show, and only when the presentation has at least one question.
            if (Show == false && Questions.Count > 0)
            {
                // Set before the dialogs, so a second call made while they are open returns at
                // once.
                Show = true;
                AskResultNameForm resultNameForm = new AskResultNameForm(this);
                if (resultNameForm.ShowDialog() == DialogResult.OK)
                {
                    ResultName = resultNameForm.ResultName;
                    ResultDate = DateTime.Now.ToString();
                }
                // With existing answers, the user chooses: Yes clears them and No keeps them, so
                // they count toward the new show.
                if (Answers.Count > 0 && MessageBox.Show(Locale.GetString("Vote_ResetOrReuseAnswers"), "TelnoRa", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    Answers.Clear();
                }
                // The base is opened once the dialogs are closed: it answers while they are open,
                // and its "OK" must find the client set below.
                if (!Simulated)
                {
                    Bases.Open(DeviceOptions);
                }
                if (VoteMode == VoteMode.INTERNET)
                {
                    if (!Simulated)
                    {
                        // A SunVote base must report its serial number first, so multisite is
                        // started later from ReceivedMessage; other devices start it at once.
                        if (DeviceType == DeviceType.SUNVOTE)
                        {
                             Bases.SunVoteBase.Client = this;
                        }
                        else
                        {
                            StartMultisite();
                        }
                    }
                    else
                    {
                        // A simulated run uses a fixed serial number so that MultiSite credentials
                        // can still be set.
                        SerialNumber = "1111111111";
                        StartMultisite();
                    }
                }
                // The event loop starts last, after the bases and any multisite session.
                EventManager.Start();
            }
        }

        /** Stop PowerPoint slide show.
         */
        public void StopShow()
        {
            // Mirrors StartShow's guard: it runs only when a show is active and questions exist.
            if (Show == true && Questions.Count > 0)
            {
                Show = false;
                // The order matters: the vote is stopped while the event manager can still process
                // the event, answers are saved after the bases close, and the multisite thread is
                // joined last.
                EventManager.PostEvent(new Event(EventType.STOP_VOTE, null));
                EventManager.Stop();
                if (!Simulated) Bases.Close();
                SaveUsersAnswers();

                StopMultisite();
            }
        }

        /** Get the users able to give an answer for a question.
         *  @returns List of users
         */
        public List<User> GetAvailableUsers()
        {
            // Returns the live Users list itself, not a copy, so changes made by a caller also
            // change Users.
            return Users;
        }

        /** Get the availables groups from user list
         */
        public List<Group> GetAvailableGroups(List<User> users)
        {
            // Returns the live Groups list built by UpdateGroupList; the users argument does not
            // filter it.
            return Groups;
        }
        /** Start the vote 
         */
        public bool StartVote()
        {
            bool retVal = false;
            
            Utilities.Trace("EzPresentation::StartVote()");
            // A second start while a vote is active is refused and returns false.
            if (VoteActive == true)
            {
                Utilities.Trace("EzPresentation::StartVote() Already started");
                return retVal;
            }

            VoteActive = true;

            // A vote is built only from the first question on the slide currently shown. If Vote
            // is already set, or the slide has no known question, retVal stays false.
            if (Vote == null)
            {
                EzParser parser = new EzParser( CurrentSlideShowSlide );
                if (parser.HasQuestions())
                {
                    List<int> idList;
                    if (parser.GetQuestionsId(out idList))
                    {
                        Question question;
                        int listindex;
                        if (FindQuestionById(idList[0], out question, out listindex))
                        {
                            List<User> users = GetAvailableUsers();
                            List<Group> groups = GetAvailableGroups(users);

                            // Each start builds a fresh UserAnswers; if the question was already
                            // voted, the new one takes the old one's place in Answers.
                            UserAnswers answers = new UserAnswers(question, users, groups);
                            UserAnswers currentAnswers = FindUserAnswersForQuestion(question);
                            if (currentAnswers == null)
                            {
                                Answers.Add( answers );
                            }
                            else
                            {
                                answers.ClearAnswers();
                                Answers[Answers.IndexOf(currentAnswers)] = answers;
                            }
                            
                            LastVotedQuestion = question;
                            EventManager.NotifyQuestionChange();

                            // The Vote holds the same UserAnswers object that sits in Answers, so
                            // answers it records show up in Answers directly.
                            Vote = new Vote(this, question, users, answers, CurrentSlideShowSlide, Simulated);
                            retVal = Vote.Start();
                            if (VoteMode == VoteMode.INTERNET)
                            {
                                MultiSite.PostEvent(new Event(EventType.START_VOTE, null));
                            }
                        }
                    }
                }
            }
            // The flag follows the actual outcome: a failed or skipped start clears VoteActive and
            // drops Vote, so the next StartVote can try again.
            VoteActive = retVal;
            if (!retVal)
            {
                Vote = null;
            }
            return retVal;
        }

        /** Stop the vote 
         */
        public bool StopVote()
        {
            bool retVal = false;
            
            Utilities.Trace("EzPresentation::StopVote()");
            // Returns false when no vote is active.
            if (VoteActive == false)
            {
                Utilities.Trace("EzPresentation::StopVote() Not vote in progress");
                return retVal;
            }

            // Cleared first, so a StopVote made while this one is running returns early.
            VoteActive = false;

            if (Vote != null)
            {
                // In Internet mode, remote sites are told to stop before the local vote stops.
                if (VoteMode == VoteMode.INTERNET)
                {
                    Utilities.Trace("EzPresentation::StopVote(), sending STOP_VOTE event to MultiSite");
                    MultiSite.PostEvent(new Event(EventType.STOP_VOTE, null));

                }
                retVal = Vote.Stop();
                Vote = null;
            }
            Utilities.Trace("EzPresentation::StopVote() Done");
            return retVal;
        }

        /** Toggle the results
         */
        public void ToggleValue()
        {
            // For each result on the current show slide, attaches the shared answers, switches its
            // display with Toggle and redraws it from real data.
            EzParser parser = new EzParser(CurrentSlideShowSlide);
            if (parser.HasResults())
            {
                List<int> idList;
                if (parser.GetResultsId(out idList))
                {
                    foreach (int i in idList)
                    {
                        int id = i;
                        int listindex;
                        Result result;
                        if (FindResultById(id, out result, out listindex))
                        {
                            result.Answers = Answers;
                            result.Toggle();
                            EzResult ezResult = new EzResult(result, CurrentSlideShowSlide);
                            ezResult.Generate(EzResult.GenerationType.NORMAL);
                        }
                    }
                }
            }
        }

        public void StartMultisite()
        {
            // Sets credentials every time it is called, but creates the worker thread only if none
            // exists.
            if (VoteMode == VoteMode.INTERNET)
            {
                MultiSite.Initialize();
                MultiSite.SetCredentials( SessionName, SerialNumber);

                if (m_multisiteThread == null)
                {
                    // Set before Start so the thread's wait loop ends at once and StopMultisite
                    // sees an active thread.
                    m_multisiteThreadActive = true;
                    m_multisiteThread = new Thread(MultisiteThread);
                    m_multisiteThread.Name = "Multisite";
                    m_multisiteThread.Priority = ThreadPriority.Normal;
                    // STA is required before Start so that the thread can own COM objects and a
                    // message filter.
                    m_multisiteThread.SetApartmentState(ApartmentState.STA);
                    m_multisiteThread.Start();
                }
            }
        }

        public void StopMultisite()
        {
            // Returns without doing anything when the thread was never started.
            if (VoteMode == VoteMode.INTERNET && m_multisiteThreadActive == true)
            {
                // MultiSite is asked to end its job first; Join then blocks the caller until DoJob
                // returns and the old filter has been restored.
                MultiSite.Abort(this);
                m_multisiteThreadActive = false;
                Utilities.Trace("Waiting for MultiSiteThread");
                m_multisiteThread.Join();
                // Cleared so that a later StartMultisite creates a new thread.
                m_multisiteThread = null;
                Utilities.Trace("Waiting for MultiSiteThread done");
            }
         }

        private void MultisiteThread()
        {
            // Runs first on the new thread: registers the add-in as this thread's OLE message
            // filter and keeps the filter it replaces in a local. This
            // thread is STA, and the filter governs how COM calls made from it are handled.
            IMessageFilter threadOldFilter;
            int filterResult = CoRegisterMessageFilter(Globals.ThisAddIn, out threadOldFilter);
            Utilities.Trace("EzPresentation::MultisiteThread() CoRegisterMessageFilter returned " + filterResult);
 
            Utilities.Trace("EzPresentation::MultisiteThread() Started");
            // Waits until StartMultisite's flag is visible; the flag is set before Start, so this
            // loop normally ends on its first check.
            while (m_multisiteThreadActive == false)
            {
                Thread.Sleep(10);
            }
            // Blocks for the whole multisite session; it returns after StopMultisite calls
            // MultiSite.Abort.
            MultiSite.DoJob(this);
            IMessageFilter unusedFilter;
            // Puts back the filter saved at thread start, leaving the thread as it found it before
            // the thread ends.
            CoRegisterMessageFilter(threadOldFilter, out unusedFilter);
            Utilities.Trace("EzPresentation::MultisiteThread() Done");
        }
    }
}
