/*
 * Keeps one instance of each device base and forwards Open and Close to the instance that matches
 * the presentation's DeviceType. Initialize must run before Open or Close, because the four bases
 * stay null until then and a call through a null base throws.
 */
namespace TelnoRa
{
    public class Bases
    {
        private EzPresentation                      m_presentation;
        public EzPresentation                       Presentation { get => m_presentation; set => m_presentation = value; }

        private SunVoteBase                         m_sunVoteBase;
        public SunVoteBase                          SunVoteBase { get => m_sunVoteBase; set => m_sunVoteBase = value; }

        private SunVoteW52Base                      m_sunVoteW52Base;
        public SunVoteW52Base                       SunVoteW52Base { get => m_sunVoteW52Base; set => m_sunVoteW52Base = value; }

        private TelnoRaBase                          m_telnoRaBase;
        public TelnoRaBase                           TelnoRaBase { get => m_telnoRaBase; set => m_telnoRaBase = value; }

        private SimulatedBase                       m_simulatedBase;
        public SimulatedBase                        SimulatedBase { get => m_simulatedBase; set => m_simulatedBase = value; }

        /// <summary>
        /// Stores only the presentation. No device base exists until Initialize is called.
        /// </summary>
        public Bases(EzPresentation presentation)
        {
            this.Presentation    = presentation;
        }
        
        /// <summary>
        /// Creates all four bases with null question, users, location and client. Any earlier
        /// instances are replaced without being closed, so a port that was already open stays open
        /// on the discarded object.
        /// </summary>
        public void Initialize()
        {
            this.SunVoteBase     = new SunVoteBase(null, null, null, null);
            this.SunVoteW52Base  = new SunVoteW52Base(null, null, null, null);
            this.TelnoRaBase      = new TelnoRaBase(null, null, null, null);
            this.SimulatedBase   = new SimulatedBase(null, null, null, null);
        }
        /// <summary>
        /// DeviceType is read at call time, and values without a case do nothing, so SimulatedBase
        /// is never opened here. The bool returned by the base's Open is discarded, so a failure
        /// shows only in that base's Online flag.
        /// </summary>
        public void Open(DeviceOptions options)
        {
            switch (this.Presentation.DeviceType)
            {
                case DeviceType.SUNVOTE:
                    this.SunVoteBase.Open(options);
                    break;
                case DeviceType.SUNVOTEW52:
                    this.SunVoteW52Base.Open(options);
                    break;
                case DeviceType.TELNORA:
                    this.TelnoRaBase.Open(options);
                    break;
            }
        }
        /// <summary>
        /// DeviceType is read again here, so changing it between Open and Close closes a different
        /// base than the one that was opened.
        /// </summary>
        public void Close()
        {
            switch (this.Presentation.DeviceType)
            {
                case DeviceType.SUNVOTE:
                    this.SunVoteBase.Close();
                    break;
                case DeviceType.SUNVOTEW52:
                    this.SunVoteW52Base.Close();
                    break;
                case DeviceType.TELNORA:
                    this.TelnoRaBase.Close();
                    break;
            }
        }
    }
}
