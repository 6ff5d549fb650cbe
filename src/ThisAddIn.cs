using System;
using System.Collections.Generic;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using Office = Microsoft.Office.Core;

namespace TelnoRa
{
    /// <summary>
    /// The add-in PowerPoint loads. It keeps one EzPresentation per open presentation and hands
    /// PowerPoint's events to the active one.
    /// </summary>
    public partial class ThisAddIn : IMessageFilter
    {
        private Dictionary<PowerPoint.Presentation, EzPresentation> m_presentations = new Dictionary<PowerPoint.Presentation, EzPresentation>();

        /// <summary>
        /// The presentation of the active window; null when none is open.
        /// </summary>
        public EzPresentation ActiveEzPresentation { get; private set; }

        /// <summary>
        /// The ribbon PowerPoint asked for, the one its Ribbon_Load receives.
        /// </summary>
        internal Ribbon Ribbon;

        /// <summary>
        /// The filter CoRegisterMessageFilter replaced on the thread that registered this one.
        /// </summary>
        internal IMessageFilter oldMessageFilter;

        private void ThisAddIn_Startup(object sender, System.EventArgs e)
        {
            // Every Locale.GetString needs the resources loaded first.
            Locale.Init();
            this.Application.NewPresentation += new PowerPoint.EApplication_NewPresentationEventHandler(AddPresentation);
            this.Application.PresentationOpen += new PowerPoint.EApplication_PresentationOpenEventHandler(AddPresentation);
            this.Application.PresentationClose += new PowerPoint.EApplication_PresentationCloseEventHandler(Application_PresentationClose);
            this.Application.WindowActivate += new PowerPoint.EApplication_WindowActivateEventHandler(Application_WindowActivate);
            this.Application.WindowSelectionChange += new PowerPoint.EApplication_WindowSelectionChangeEventHandler(Application_WindowSelectionChange);
            this.Application.PresentationBeforeSave += new PowerPoint.EApplication_PresentationBeforeSaveEventHandler(Application_PresentationBeforeSave);
            this.Application.PresentationSave += new PowerPoint.EApplication_PresentationSaveEventHandler(Application_PresentationSave);
            this.Application.SlideShowBegin += new PowerPoint.EApplication_SlideShowBeginEventHandler(Application_SlideShowBegin);
            this.Application.SlideShowNextSlide += new PowerPoint.EApplication_SlideShowNextSlideEventHandler(Application_SlideShowNextSlide);
            this.Application.SlideShowEnd += new PowerPoint.EApplication_SlideShowEndEventHandler(Application_SlideShowEnd);
        }

        private void ThisAddIn_Shutdown(object sender, System.EventArgs e)
        {
        }

        protected override Office.IRibbonExtensibility CreateRibbonExtensibilityObject()
        {
            Ribbon = new Ribbon();
            return Ribbon;
        }

        private EzPresentation Find(PowerPoint.Presentation presentation)
        {
            EzPresentation ezPresentation;
            m_presentations.TryGetValue(presentation, out ezPresentation);
            return ezPresentation;
        }

        private void AddPresentation(PowerPoint.Presentation presentation)
        {
            EzPresentation ezPresentation = new EzPresentation(presentation);
            ezPresentation.Load();
            m_presentations[presentation] = ezPresentation;
            ActiveEzPresentation = ezPresentation;
        }

        private void Application_PresentationClose(PowerPoint.Presentation presentation)
        {
            if (ActiveEzPresentation == Find(presentation))
            {
                ActiveEzPresentation = null;
            }
            m_presentations.Remove(presentation);
        }

        private void Application_WindowActivate(PowerPoint.Presentation presentation, PowerPoint.DocumentWindow window)
        {
            ActiveEzPresentation = Find(presentation);
        }

        private void Application_WindowSelectionChange(PowerPoint.Selection selection)
        {
            if (ActiveEzPresentation != null)
            {
                ActiveEzPresentation.SelectionChanged(selection);
            }
        }

        private void Application_PresentationBeforeSave(PowerPoint.Presentation presentation, ref bool cancel)
        {
            EzPresentation ezPresentation = Find(presentation);
            if (ezPresentation != null)
            {
                ezPresentation.Save();
            }
        }

        /// <summary>
        /// Save As gives the presentation a new name: the results of its shows are kept under it.
        /// </summary>
        private void Application_PresentationSave(PowerPoint.Presentation presentation)
        {
            EzPresentation ezPresentation = Find(presentation);
            if (ezPresentation != null)
            {
                ezPresentation.Name = presentation.Name;
            }
        }

        private void Application_SlideShowBegin(PowerPoint.SlideShowWindow window)
        {
            EzPresentation ezPresentation = Find(window.Presentation);
            if (ezPresentation != null)
            {
                ezPresentation.StartShow();
            }
        }

        private void Application_SlideShowNextSlide(PowerPoint.SlideShowWindow window)
        {
            EzPresentation ezPresentation = Find(window.Presentation);
            if (ezPresentation != null)
            {
                ezPresentation.HandleSlide(window.View.Slide);
            }
        }

        private void Application_SlideShowEnd(PowerPoint.Presentation presentation)
        {
            EzPresentation ezPresentation = Find(presentation);
            if (ezPresentation != null)
            {
                ezPresentation.StopShow();
            }
        }

        #region IMessageFilter Members

        /// <summary>
        /// SERVERCALL_ISHANDLED: incoming calls are always accepted.
        /// </summary>
        public int HandleInComingCall(uint dwCallType, IntPtr htaskCaller, uint dwTickCount, INTERFACEINFO[] lpInterfaceInfo)
        {
            return 0;
        }

        /// <summary>
        /// A call PowerPoint rejected because it was busy (SERVERCALL_RETRYLATER) is retried at
        /// once; any other rejection cancels it.
        /// </summary>
        public int RetryRejectedCall(IntPtr htaskCallee, uint dwTickCount, uint dwRejectType)
        {
            return dwRejectType == 2 ? 99 : -1;
        }

        /// <summary>
        /// PENDINGMSG_WAITDEFPROCESS.
        /// </summary>
        public int MessagePending(IntPtr htaskCallee, uint dwTickCount, uint dwPendingType)
        {
            return 2;
        }

        #endregion

        #region VSTO generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InternalStartup()
        {
            this.Startup += new System.EventHandler(ThisAddIn_Startup);
            this.Shutdown += new System.EventHandler(ThisAddIn_Shutdown);
        }

        #endregion
    }
}
