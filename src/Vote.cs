/*
 * Runs one vote for a question on a slide. It picks a voting base, either the simulated one or the
 * one matching the presentation's device type, and configures it with the question, the users and
 * this vote. Start asks the base to open the vote, marks the answers as voted, refreshes the
 * slide's indicator and counter, and launches a timer thread; Stop closes and shuts down the base
 * and joins that thread. Answers come in through ReceivedAnswer or are polled by VoteThread, and
 * each add and count locks Answers, so these paths can run on different threads.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

using SourceGrid;
using SourceGrid.Cells;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;

#endregion

namespace TelnoRa
{
  public class Vote : BaseClient
  {
    private bool m_active;
    private Thread m_timerThread;
    private bool m_timerThreadActive;
    private List<UserAnswer> m_pendingAnswers;
    private DateTime m_lastUpdate;
    public EzPresentation Presentation { get; set; }
    public Question Question { get; set; }
    public List<User> Users { get; set; }
    public UserAnswers Answers { get; set; }
    public Slide Slide { get; set; }
    public bool Simulated { get; set; }
    public Base Base { get; set; }
    public EzParser Parser { get; set; }
    public bool Active { get; set; }

    [DllImport("ole32.dll")]
    protected static extern int CoRegisterMessageFilter(IMessageFilter lpMessageFilter, out IMessageFilter lplpMessageFilter);

    public Vote(EzPresentation presentation, Question question, List<User> users, UserAnswers answers, Slide slide, bool simulated)
    {
      Presentation = presentation;
      Question = question;
      Users = users;
      Answers = answers;
      Slide = slide;
      Simulated = simulated;
      Active = false;

      Parser = new EzParser(Slide);

      // If the device type matches none of the cases, Base stays null, Configure is skipped and
      // Start returns false.
      if (simulated)
      {
        Base = Presentation.Bases.SimulatedBase;
      }
      else
      {
        switch (Presentation.DeviceType)
        {
          case DeviceType.SUNVOTE: Base = Presentation.Bases.SunVoteBase; break;
          case DeviceType.SUNVOTEW52: Base = Presentation.Bases.SunVoteW52Base; break;
          case DeviceType.TELNORA: Base = Presentation.Bases.TelnoRaBase; break;
        }
      }

      if(Base != null) Base.Configure(Question, Users, Presentation.Location, this);

      m_active = false;
      m_pendingAnswers = new List<UserAnswer>();
      m_lastUpdate = DateTime.Now;

    }

    public void ReceivedAnswer(UserAnswer answer)
    {
      Utilities.Trace("Vote::ReceivedAnswer()");

      // An answer counts only if it is valid for the question and Answers can match it to a user.
      // That user's weight is copied onto the answer so weighted counts include it. An invalid
      // answer gets a localized notice sent back to its address.
      if(Question.IsValidAnswer(answer))
      {
        lock (Answers)
        {
          User user = Answers.FindUser(answer);
          if(user != null)
          {
            answer.Weight = user.Weight;
            Answers.AddAnswer(answer);
            NotifyAnswer(answer);
          }
        }
      }
      else
      {
        Base.SendMessage(answer.Address, Locale.GetString("Base_Invalid_Answer"));
      }

      Utilities.Trace("Vote::ReceivedAnswer() Done");
    }

    public void ReceivedMessage(BaseMessage message)
    {
    }

    public void VoteThread()
    {
      int timeout = 0;
      int count = 0;

      // Polls each user's address in turn while m_active holds, sleeping 10 ms between users;
      // timeout stays 0 unless the question both has a timeout and ends the vote at it.
      if (Question.HasTimeout() && Question.Options.EndVoteAtTimeout)
      {
        timeout = Question.Options.Timeout;
      }

      while (m_active)
      {
        foreach (User user in Users)
        {
          UserAnswer answer = new UserAnswer();
          if (Base.GetAnswer(user.Address, ref answer))
          {
            if (Question.IsValidAnswer(answer))
            {
              lock (Answers) Answers.AddAnswer(answer);
              if (m_active) NotifyAnswer(answer);
            }
            else
            {
              Base.SendMessage(user.Address, Locale.GetString("Base_Invalid_Answer"));
            }
          }

          if (!m_active) break;

          if (timeout > 0 && count >= timeout) break;

          Thread.Sleep(10);
        }
      }
    }

    public bool Start()
    {
      bool ok = false;

      Utilities.Trace("Vote::Start()");
      
      // A false result from the base leaves the vote inactive and starts nothing.
      if(Base != null) ok = Base.StartVote();

      if (ok)
      {
        Active = true;

        lock (Answers) Answers.Voted = true;

        UpdateVoteIndicator();
        UpdateCounter();
        StartTimer(Slide);
      }

      Utilities.Trace("Vote::Start() Done");
      return ok;
    }

    public bool Stop()
    {
      bool ok = false;

      Utilities.Trace("Vote::Stop()");

      if (Active)
      {
        // Returns true only when both stopping and shutting down the base succeed; a vote that is
        // not active returns false without touching the base.
        if (Base != null)
        {
          Utilities.Trace("Base::Stop()");
          ok = Base.StopVote();
          ok &= Base.Shutdown(null);
          Utilities.Trace("Base::Stop() done");
        }

        // Clearing Active, and then m_timerThreadActive in StopTimer, lets the timer loop exit
        // within about one 200 ms sleep, so the Join there is short.
        Active = false;
        UpdateVoteIndicator();
        StopTimer();
      }

      Utilities.Trace("Vote::Stop() Done");

      return ok;
    }

    public void SendMessage(string message)
    {
      if (Base != null)
      {
        foreach (User user in Users)
        {
          Base.SendMessage(user.Address, message);
        }
      }
    }

    public void NotifyAnswer(UserAnswer answer)
    {
      UpdateCounter();
    }


    public void UpdateVoteIndicator()
    {
      EzParser parser = new EzParser(Slide);
      parser.SetVoteIndicator(Active);
    }

    public void UpdateCounter()
    {
      Shape shape = Parser.GetCounterShape();

      if (shape != null)
      {
        string txt = "";

        lock (Answers)
        {
          switch (Question.Options.CounterType)
          {
            // All three counter types pass straight to CountAnswers; any other type writes an
            // empty text to the counter shape.
            case CounterType.ANSWERS: txt = Answers.CountAnswers(CounterType.ANSWERS).ToString(); break;
            case CounterType.VOTES: txt = Answers.CountAnswers(CounterType.VOTES).ToString(); break;
            case CounterType.VOTES_WEIGHT: txt = Answers.CountAnswers(CounterType.VOTES_WEIGHT).ToString(); break;
          }
        }

        PowerPointHelpers.WriteText(shape, txt, "", 0);
      }
    }

    public void StartTimer(Slide slide)
    {
      // Only one timer thread runs at a time, and StopTimer clears the field so a later Start can
      // create a new one. The thread is STA for its COM calls on the slide.
      if (m_timerThread == null)
      {
        m_timerThreadActive = true;
        m_timerThread = new Thread(new ParameterizedThreadStart(TimerThread));
        m_timerThread.Name = "Timer";
        m_timerThread.Priority = ThreadPriority.Normal;
        m_timerThread.SetApartmentState(ApartmentState.STA);
        m_timerThread.Start(slide);
      }
    }

    public void StopTimer()
    {
      if (m_timerThreadActive)
      {
        m_timerThreadActive = false;
        m_timerThread.Join();
        m_timerThread = null;
      }
    }

    #region Threads

    private void TimerThread(object param)
    {
      // Registers the add-in as this thread's OLE message filter and keeps the previous one in
      // oldMessageFilter.
      CoRegisterMessageFilter(Globals.ThisAddIn, out Globals.ThisAddIn.oldMessageFilter);
      Utilities.Trace("Vote::TimerThread() Started");
      
      Slide slide = (Slide)param;
      if (Question.HasTimeout())
      {
        EzParser parser = new EzParser(slide);
        bool ok = true;
        int timeout = Question.Options.Timeout;
        DateTime start = DateTime.Now;
        int counter = 0;

        // Updates the slide's remaining-time fraction every 200 ms: with a 30 second timeout, 12
        // seconds in gives (30 - 12) / 30 = 0.6. The loop ends once the elapsed seconds pass the
        // timeout or the vote or timer is stopped.
        while (ok && counter <= timeout)
        {
          ok = (m_timerThreadActive && Active);
          counter = (int)DateTime.Now.Subtract(start).TotalSeconds;
          parser.SetTimerValue((float)(timeout - counter) / (float)timeout);
          Thread.Sleep(200);
        }

        // The end is posted as a STOP_VOTE event instead of calling Stop here, because Stop joins
        // this very thread.
        if (Active && Question.Options.EndVoteAtTimeout)
        {
          Utilities.Trace("Vote::TimerThread() Requesting end of vote");
          Presentation.EventManager.PostEvent(new Event(EventType.STOP_VOTE, null));
        }
      }

      Utilities.Trace("Vote::TimerThread() Done");
    }
    #endregion
  }


  /// <summary>
  /// A question type that differs from Question only by its class and adds no members.
  /// </summary>
  [Serializable()]
  internal class QuestionSignIn : Question
  {
    public QuestionSignIn() : base() { }
  }

}
