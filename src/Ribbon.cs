/*
 * Supplies PowerPoint's ribbon and answers the callbacks that Office calls by name: labels, icons,
 * visibility, enabled state, clicks and dropdown contents. GetCustomUI returns the ribbon XML from
 * an embedded resource, and Ribbon_Load keeps the IRibbonUI that Update later invalidates, so
 * Ribbon_Load must run before Update. Almost every callback works through
 * Globals.ThisAddIn.ActiveEzPresentation and does nothing, or returns a neutral value, when there
 * is none. Visibility and dropdown callbacks look at the first selected slide, while the action
 * callbacks act on the slide in the active view. The wizard flag sent with new questions combines
 * two fields: the toggle's pressed state and the enabled state recorded the last time Office asked
 * for it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.VisualStudio.Tools.Applications.Runtime;

namespace TelnoRa
{
    /// <summary>
    /// Office reaches this class through COM and calls its callbacks by the names given in the
    /// ribbon XML, so the class has to be COM-visible.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class Ribbon : IRibbonExtensibility
    {
        /// <summary>
        /// Null until Office calls Ribbon_Load; Update depends on it being set.
        /// </summary>
        private IRibbonUI ribbon;

        // State of question wizard
        private bool m_questionWizardEnabled;
        /// <summary>
        /// Office does not keep a toggle button's state, so it is held here: QuestionWizardChecked
        /// writes it and QuestionWizardIsChecked reads it back. It starts as false, so the wizard
        /// is off until the user presses the toggle.
        /// </summary>
        private bool m_questionWizardChecked;

        public Ribbon()
        {
        }

        #region IRibbonExtensibility Members

        /// <summary>
        /// The same XML is returned whatever ribbonID Office passes. If no embedded resource
        /// matches, the result is null.
        /// </summary>
        public string GetCustomUI(string ribbonID)
        {
            return GetResourceText("TelnoRa.Ribbon.xml");
        }

        #endregion

        #region Ribbon Callbacks
        //Create callback methods here. For more information about adding callback methods, visit http://go.microsoft.com/fwlink/?LinkID=271226
        public void Ribbon_Load(IRibbonUI ribbonUI)
        {
            // Kept so that Update can ask Office to query the callbacks again later.
            this.ribbon = ribbonUI;
        }

        public void Update(EzPresentation presentation)
        {
            // Invalidate makes Office call every get callback again (labels, visible, enabled,
            // dropdown items). That is how the menus and dropdowns follow a change of slide or
            // presentation. The presentation argument is not read here.
            ribbon.Invalidate();
        }

        public void UsersClick(IRibbonControl control)
        {
            // This guard is repeated in each handler, so clicks do nothing while there is no
            // active EzPresentation.
            if (Globals.ThisAddIn.ActiveEzPresentation != null)
            {
                Globals.ThisAddIn.ActiveEzPresentation.ConfigureUsers();
            }
        }

        public string UsersLabel(IRibbonControl control)
        {
            return Locale.GetString("Toolbar_Users");
        }

        public System.Drawing.Bitmap UsersImage(IRibbonControl control)
        {
            // A new Bitmap is loaded from the add-in's home directory on every call, so the icon
            // file has to be on disk at run time.
            return new System.Drawing.Bitmap(Path.Combine(Utilities.GetHomeDirectory(), "Images\\Users.ico"));
        }

        /// <summary>
        /// Shows the question-creation menu only when the first selected slide has no question. It
        /// is the complement of QuestionDeleteVisible and QuestionOptionsVisible, so one slide
        /// never shows both.
        /// </summary>
        public bool QuestionMenuVisible(IRibbonControl control)
        {
            // Verify if has no questions on current slide
            if (Globals.ThisAddIn.ActiveEzPresentation != null && Globals.ThisAddIn.Application.ActiveWindow.Selection != null && Globals.ThisAddIn.Application.ActiveWindow.Selection.SlideRange.Count > 0)
            {
                // SlideRange is indexed from 1, so [1] is the first selected slide; when several
                // slides are selected, only that one decides.
                Microsoft.Office.Interop.PowerPoint.Slide slide = Globals.ThisAddIn.Application.ActiveWindow.Selection.SlideRange[1];
                List<Question> questions = Globals.ThisAddIn.ActiveEzPresentation.FindQuestionsFromSlide(slide);
                return (questions.Count == 0);
            }
            return false;
        }

        public void QuestionClick(IRibbonControl control)
        {
            if (Globals.ThisAddIn.ActiveEzPresentation != null)
            {
                // Uses the overload without QuestionCreateOptions, unlike the typed handlers
                // below, and acts on the slide in the view rather than the selection.
                Globals.ThisAddIn.ActiveEzPresentation.CreateorUpdateQuestion(Globals.ThisAddIn.Application.ActiveWindow.View.Slide);
            }
        }

        public string QuestionLabel(IRibbonControl control)
        {
            return Locale.GetString("Toolbar_Question");
        }

        public System.Drawing.Bitmap QuestionImage(IRibbonControl control)
        {
            return new System.Drawing.Bitmap(Path.Combine(Utilities.GetHomeDirectory(), "Images\\Question.ico"));
        }

        public void QuestionQCMClick(IRibbonControl control)
        {
            if (Globals.ThisAddIn.ActiveEzPresentation != null)
            {
                // The wizard is requested only when the toggle is pressed and it was enabled at
                // Office's last query. For example, a pressed toggle on a slide where CanUseWizard
                // returned false gives false here.
                QuestionCreateOptions options = new QuestionCreateOptions(QuestionType.QCM, m_questionWizardChecked && m_questionWizardEnabled); 
                Globals.ThisAddIn.ActiveEzPresentation.CreateorUpdateQuestion(Globals.ThisAddIn.Application.ActiveWindow.View.Slide, options);
            }
        }

        public string QuestionQCMLabel(IRibbonControl control)
        {
            return Locale.GetString("Toolbar_QuestionQCM");
        }

        public void QuestionSortedQCMClick(IRibbonControl control)
        {
            if (Globals.ThisAddIn.ActiveEzPresentation != null)
            {
                // Same as the QCM handler apart from the question type.
                QuestionCreateOptions options = new QuestionCreateOptions(QuestionType.SORTEDQCM, m_questionWizardChecked && m_questionWizardEnabled);
                Globals.ThisAddIn.ActiveEzPresentation.CreateorUpdateQuestion(Globals.ThisAddIn.Application.ActiveWindow.View.Slide, options);
            }
        }

        public string QuestionSortedQCMLabel(IRibbonControl control)
        {
            return Locale.GetString("Toolbar_QuestionSortedQCM");
        }

        public void QuestionRankClick(IRibbonControl control)
        {
            if (Globals.ThisAddIn.ActiveEzPresentation != null)
            {
                // Same pattern with QuestionType.RANK.
                QuestionCreateOptions options = new QuestionCreateOptions(QuestionType.RANK, m_questionWizardChecked && m_questionWizardEnabled);
                Globals.ThisAddIn.ActiveEzPresentation.CreateorUpdateQuestion(Globals.ThisAddIn.Application.ActiveWindow.View.Slide, options);
            }
        }

        public string QuestionRankLabel(IRibbonControl control)
        {
            return Locale.GetString("Toolbar_QuestionRank");
        }

        public void QuestionValueClick(IRibbonControl control)
        {
            if (Globals.ThisAddIn.ActiveEzPresentation != null)
            {
                // Same pattern with QuestionType.VALUE.
                QuestionCreateOptions options = new QuestionCreateOptions(QuestionType.VALUE, m_questionWizardChecked && m_questionWizardEnabled);
                Globals.ThisAddIn.ActiveEzPresentation.CreateorUpdateQuestion(Globals.ThisAddIn.Application.ActiveWindow.View.Slide, options);
            }
        }

        public string QuestionValueLabel(IRibbonControl control)
        {
            return Locale.GetString("Toolbar_QuestionValue");
        }

        public void QuestionGradeClick(IRibbonControl control)
        {
            if (Globals.ThisAddIn.ActiveEzPresentation != null)
            {
                // Same pattern with QuestionType.GRADE.
                QuestionCreateOptions options = new QuestionCreateOptions(QuestionType.GRADE, m_questionWizardChecked && m_questionWizardEnabled);
                Globals.ThisAddIn.ActiveEzPresentation.CreateorUpdateQuestion(Globals.ThisAddIn.Application.ActiveWindow.View.Slide, options);
            }
        }

        public string QuestionGradeLabel(IRibbonControl control)
        {
            return Locale.GetString("Toolbar_QuestionGrade");
        }

        public void QuestionAssemblyClick(IRibbonControl control)
        {
            if (Globals.ThisAddIn.ActiveEzPresentation != null)
            {
                // Same pattern with QuestionType.ASSEMBLY.
                QuestionCreateOptions options = new QuestionCreateOptions(QuestionType.ASSEMBLY, m_questionWizardChecked && m_questionWizardEnabled);
                Globals.ThisAddIn.ActiveEzPresentation.CreateorUpdateQuestion(Globals.ThisAddIn.Application.ActiveWindow.View.Slide, options);
            }
        }

        public string QuestionAssemblyLabel(IRibbonControl control)
        {
            return Locale.GetString("Toolbar_QuestionAssembly");
        }

        /// <summary>
        /// Office passes the toggle's new state on each press; storing it is the only thing that
        /// makes the next wizard-aware click see it.
        /// </summary>
        public void QuestionWizardChecked(IRibbonControl control, bool pressed)
        {
            m_questionWizardChecked = pressed;
        }

        public bool QuestionWizardIsChecked(IRibbonControl control)
        {
            return m_questionWizardChecked;
        }

        /// <summary>
        /// Office calls this while it refreshes the ribbon, so its side effect on
        /// m_questionWizardEnabled is what the click handlers later read. Before any refresh the
        /// field is false, and the wizard is not requested.
        /// </summary>
        public bool QuestionWizardIsEnabled(IRibbonControl control)
        {
            bool canUse = false;
            if (Globals.ThisAddIn.ActiveEzPresentation != null)
            {
                canUse = Globals.ThisAddIn.ActiveEzPresentation.CanUseWizard(Globals.ThisAddIn.Application.ActiveWindow.View.Slide);
            }

            // Recorded as well as returned, so clicks use the enabled state Office last displayed
            // rather than computing it again.
            m_questionWizardEnabled = canUse;
            return m_questionWizardEnabled;
        }

        public string WizardLabel(IRibbonControl control)
        {
            return Locale.GetString("Toolbar_Wizard");
        }

        public void QuestionDeleteClick(IRibbonControl control)
        {
            if (Globals.ThisAddIn.ActiveEzPresentation != null)
            {
                // Deletes from the slide in the active view, while QuestionDeleteVisible decides
                // visibility from the first selected slide.
                Globals.ThisAddIn.ActiveEzPresentation.DeleteQuestions(Globals.ThisAddIn.Application.ActiveWindow.View.Slide);
            }
        }

        /// <summary>
        /// Visible only when the first selected slide already holds at least one question.
        /// </summary>
        public bool QuestionDeleteVisible(IRibbonControl control)
        {
            // Verify if has questions on current slide
            if (Globals.ThisAddIn.ActiveEzPresentation != null && Globals.ThisAddIn.Application.ActiveWindow.Selection != null && Globals.ThisAddIn.Application.ActiveWindow.Selection.SlideRange.Count > 0)
            {
                Microsoft.Office.Interop.PowerPoint.Slide slide = Globals.ThisAddIn.Application.ActiveWindow.Selection.SlideRange[1];
                List<Question> questions = Globals.ThisAddIn.ActiveEzPresentation.FindQuestionsFromSlide(slide);
                return (questions.Count > 0);
            }
            return false;
        }

        public string QuestionDeleteLabel(IRibbonControl control)
        {
            return Locale.GetString("Toolbar_QuestionDelete");
        }

        public void QuestionOptionsClick(IRibbonControl control)
        {
            if (Globals.ThisAddIn.ActiveEzPresentation != null)
            {
                Globals.ThisAddIn.ActiveEzPresentation.QuestionOptions(Globals.ThisAddIn.Application.ActiveWindow.View.Slide);
            }
        }

        /// <summary>
        /// Same test as QuestionDeleteVisible, so the options and delete buttons appear and
        /// disappear together.
        /// </summary>
        public bool QuestionOptionsVisible(IRibbonControl control)
        {
            // Verify if has questions on current slide
            if (Globals.ThisAddIn.ActiveEzPresentation != null && Globals.ThisAddIn.Application.ActiveWindow.Selection != null && Globals.ThisAddIn.Application.ActiveWindow.Selection.SlideRange.Count > 0)
            {
                Microsoft.Office.Interop.PowerPoint.Slide slide = Globals.ThisAddIn.Application.ActiveWindow.Selection.SlideRange[1];
                List<Question> questions = Globals.ThisAddIn.ActiveEzPresentation.FindQuestionsFromSlide(slide);
                return (questions.Count > 0);
            }
            return false;
        }

        public string QuestionOptionsLabel(IRibbonControl control)
        {
            return Locale.GetString("Toolbar_QuestionOptions");
        }

        public void ResultClick(IRibbonControl control)
        {
            if (Globals.ThisAddIn.ActiveEzPresentation != null)
            {
                // Update the result if any
                Globals.ThisAddIn.ActiveEzPresentation.CreateorUpdateResult(Globals.ThisAddIn.Application.ActiveWindow.View.Slide);
            }
        }

        public string ResultLabel(IRibbonControl control)
        {
            return Locale.GetString("Toolbar_Result");
        }

        public System.Drawing.Bitmap ResultImage(IRibbonControl control)
        {
            return new System.Drawing.Bitmap(Path.Combine(Utilities.GetHomeDirectory(), "Images\\Results.ico"));
        }

        public void ResultClearClick(IRibbonControl control)
        {
            if (Globals.ThisAddIn.ActiveEzPresentation != null)
            {
                // Unlike the other result actions, this clears results for the whole presentation,
                // not for one slide.
                Globals.ThisAddIn.ActiveEzPresentation.ClearResults();
            }
        }

        public string ResultClearLabel(IRibbonControl control)
        {
            return Locale.GetString("Toolbar_ResultClear");
        }

        public void SettingsClick(IRibbonControl control)
        {
            if (Globals.ThisAddIn.ActiveEzPresentation != null)
            {
                Globals.ThisAddIn.ActiveEzPresentation.ConfigureGeneralSettings();
            }
        }

        public string SettingsLabel(IRibbonControl control)
        {
            return Locale.GetString("Toolbar_Settings");
        }

        public System.Drawing.Bitmap SettingsImage(IRibbonControl control)
        {
            return new System.Drawing.Bitmap(Path.Combine(Utilities.GetHomeDirectory(), "Images\\Settings.ico"));
        }

        public void AnalysisClick(IRibbonControl control)
        {
            if (Globals.ThisAddIn.ActiveEzPresentation != null)
            {
                Globals.ThisAddIn.ActiveEzPresentation.Analysis();
            }
        }

        public string AnalysisLabel(IRibbonControl control)
        {
            return Locale.GetString("Toolbar_Analysis");
        }

        public System.Drawing.Bitmap AnalysisImage(IRibbonControl control)
        {
            return new System.Drawing.Bitmap(Path.Combine(Utilities.GetHomeDirectory(), "Images\\Analysis.ico"));
        }

        /// <summary>
        /// The dropdown lists every question in the presentation, not only those on the current
        /// slide; Office then calls GetItemLabel for each index from 0 to count - 1.
        /// </summary>
        public int QuestionDropdown_GetItemCount(IRibbonControl control)
        {
            if (Globals.ThisAddIn.ActiveEzPresentation != null)
            {
                return Globals.ThisAddIn.ActiveEzPresentation.Questions.Count;
            }
            return 0;
        }

        public string QuestionDropdown_GetItemLabel(IRibbonControl control, int index)
        {
            if (Globals.ThisAddIn.ActiveEzPresentation != null)
            {
                // The index comes from Office and is assumed to fall inside the Questions list
                // that GetItemCount reported.
                return Globals.ThisAddIn.ActiveEzPresentation.Questions[index].Label;
            }
            // Returns an empty label when no presentation is active; in that case GetItemCount has
            // already reported zero items.
            return "";
        }

        /// <summary>
        /// Selects the dropdown entry of the first question found on the first selected slide. For
        /// example, if that question sits at position 3 in Questions, FindIndexFromQuestion gives 3
        /// and entry 3 is highlighted. It returns -1 when nothing matches.
        /// </summary>
        public int QuestionDropdown_GetSelectedItemIndex(IRibbonControl control)
        {
            if (Globals.ThisAddIn.ActiveEzPresentation != null)
            {
                if (Globals.ThisAddIn.Application.ActiveWindow.Selection != null && Globals.ThisAddIn.Application.ActiveWindow.Selection.SlideRange.Count > 0)
                {
                    Microsoft.Office.Interop.PowerPoint.Slide slide = Globals.ThisAddIn.Application.ActiveWindow.Selection.SlideRange[1];
                    List<Question> questions = Globals.ThisAddIn.ActiveEzPresentation.FindQuestionsFromSlide(slide);
                    if (questions.Count > 0)
                    {
                        return Globals.ThisAddIn.ActiveEzPresentation.FindIndexFromQuestion(questions[0]);
                    }
                }
            }

            return -1;
        }

        public void QuestionDropdown_SelectionChanged(IRibbonControl control, string selectedId, int index)
        {
            if (Globals.ThisAddIn.ActiveEzPresentation != null)
            {
                // The question keeps the slide's SlideId, which stays the same when slides are
                // reordered. GotoSlide needs the current position, so the ID is resolved to a
                // Slide first: a question with SlideId 257 that is now the fourth slide leads to
                // GotoSlide(4).
                int currentSlideId = Globals.ThisAddIn.ActiveEzPresentation.Questions[index].SlideId;
                Microsoft.Office.Interop.PowerPoint.Slide slide = Globals.ThisAddIn.Application.ActiveWindow.Presentation.Slides.FindBySlideID(currentSlideId);
                Globals.ThisAddIn.Application.ActiveWindow.View.GotoSlide(slide.SlideIndex);
            }
        }

        public string QuestionLabelPrefix(IRibbonControl control)
        {
            return Locale.GetString("Toolbar_QuestionPrefix");
        }

        /// <summary>
        /// Mirrors the question dropdown, listing every result in the presentation.
        /// </summary>
        public int ResultDropdown_GetItemCount(IRibbonControl control)
        {
            if (Globals.ThisAddIn.ActiveEzPresentation != null)
            {
                return Globals.ThisAddIn.ActiveEzPresentation.Results.Count;
            }
            return 0;
        }

        public string ResultDropdown_GetItemLabel(IRibbonControl control, int index)
        {
            if (Globals.ThisAddIn.ActiveEzPresentation != null)
            {
                // Result labels come from a GetLabel() method, not from a Label property as with
                // questions.
                return Globals.ThisAddIn.ActiveEzPresentation.Results[index].GetLabel();
            }
            return "";
        }

        /// <summary>
        /// Picks the first result on the first selected slide and returns its index in Results, or
        /// -1 when the slide has no results.
        /// </summary>
        public int ResultDropdown_GetSelectedItemIndex(IRibbonControl control)
        {
            if (Globals.ThisAddIn.ActiveEzPresentation != null)
            {
                if (Globals.ThisAddIn.Application.ActiveWindow.Selection != null && Globals.ThisAddIn.Application.ActiveWindow.Selection.SlideRange.Count > 0)
                {
                    Microsoft.Office.Interop.PowerPoint.Slide slide = Globals.ThisAddIn.Application.ActiveWindow.Selection.SlideRange[1];
                    List<Result> results = Globals.ThisAddIn.ActiveEzPresentation.FindResultsFromSlide(slide);
                    if (results.Count > 0)
                    {
                        return Globals.ThisAddIn.ActiveEzPresentation.FindIndexFromResult(results[0]);
                    }
                }
            }

            return -1;
        }

        public void ResultDropdown_SelectionChanged(IRibbonControl control, string selectedId, int index)
        {
            if (Globals.ThisAddIn.ActiveEzPresentation != null)
            {
                // Same navigation as the question dropdown: the stored SlideId is turned into a
                // Slide, and then into its SlideIndex for GotoSlide.
                int currentSlideId = Globals.ThisAddIn.ActiveEzPresentation.Results[index].SlideId;
                Microsoft.Office.Interop.PowerPoint.Slide slide = Globals.ThisAddIn.Application.ActiveWindow.Presentation.Slides.FindBySlideID(currentSlideId);
                Globals.ThisAddIn.Application.ActiveWindow.View.GotoSlide(slide.SlideIndex);
            }
        }

        public string ResultLabelPrefix(IRibbonControl control)
        {
            return Locale.GetString("Toolbar_ResultPrefix");
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Looks up an embedded resource by its manifest name, which includes the default namespace
        /// (here "TelnoRa."). The match ignores case.
        /// </summary>
        private static string GetResourceText(string resourceName)
        {
            // The manifest names are scanned one by one because GetManifestResourceStream matches
            // names exactly, and this lookup must ignore case.
            Assembly asm = Assembly.GetExecutingAssembly();
            string[] resourceNames = asm.GetManifestResourceNames();
            for (int i = 0; i < resourceNames.Length; ++i)
            {
                // For example, "telnora.ribbon.xml" would still match "TelnoRa.Ribbon.xml". The
                // first match wins.
                if (string.Compare(resourceName, resourceNames[i], StringComparison.OrdinalIgnoreCase) == 0)
                {
                    // The using block disposes the reader, and with it the resource stream, once
                    // the text has been read.
                    using (StreamReader resourceReader = new StreamReader(asm.GetManifestResourceStream(resourceNames[i])))
                    {
                        if (resourceReader != null)
                        {
                            return resourceReader.ReadToEnd();
                        }
                    }
                }
            }
            // Reached only when no manifest name matches, so GetCustomUI hands Office null.
            return null;
        }

        #endregion
    }
}
