/*
 * Serializable histogram settings for a result: which distribution to chart, whether to split it
 * into series per question or theme or per user or group, whether to show raw values or
 * percentages, which total to base them on, and whether to colour good and bad answers. Write
 * stores each enum as its int value and each flag as a bool under fixed keys in a settings domain,
 * after the base options. Read restores them one key at a time.
 */
using System;
using System.Text;

namespace TelnoRa
{
    [Serializable]
    public class HistogramOptions : ResultOptions
    {
        /// <summary>
        /// As with the enums below, the int values are what Write persists and Read casts back, so
        /// reordering or inserting members changes the meaning of stored settings.
        /// </summary>
        public enum ERepartitionType
        {
            OCCURRENCES_PER_ANSWER=0,
            OCCURRENCES_PER_ANSWER_SORTED,
            GOOD_AND_BAD_ANSWERS,
            GOOD_ANSWERS,
            BAD_ANSWERS,
            GRADES,
            SCORES,
        }
        
        public enum EPrimaryRepartition
        {
            QUESTIONS=0,
            USERS,
        }

        public enum EValueType
        {
            VALUE=0,
            PERCENTAGE,
        }

        public enum ETotalType
        {
            VOICES=0,
            ANSWERS,
        }

        private ERepartitionType m_repartitionType;
        public ERepartitionType RepartitionType
        {
            get { return m_repartitionType; }
            set { m_repartitionType = value; }
        }
        private bool m_seriePerQuestionOrTheme;
        public bool SeriePerQuestionOrTheme
        {
            get { return m_seriePerQuestionOrTheme; }
            set { m_seriePerQuestionOrTheme = value; }
        }
        private bool m_seriePerUserOrGroup;
        public bool SeriePerUserOrGroup
        {

            get { return m_seriePerUserOrGroup; }
            set { m_seriePerUserOrGroup = value; }
        }
        private EValueType m_valueType;
        public EValueType ValueType
        {
            get { return m_valueType; }
            set { m_valueType = value; }
        }
        private ETotalType m_totalType;
        public ETotalType TotalType
        {
            get { return m_totalType; }
            set { m_totalType = value; }
        }
        private bool m_showColoursForGoodAndBadAnswers;
        public bool ShowColoursForGoodAndBadAnswers
        {
            get { return m_showColoursForGoodAndBadAnswers; }
            set { m_showColoursForGoodAndBadAnswers = value; }
        }
        /// <summary>
        /// Apart from the colour flag set to true here, every field starts at zero:
        /// OCCURRENCES_PER_ANSWER, VALUE, VOICES, and both series flags false.
        /// </summary>
        public HistogramOptions() : base()
        {
            this.ResultType = TelnoRa.ResultType.RESULTTYPE_HISTOGRAM;
            this.ShowColoursForGoodAndBadAnswers = true;
        }
        public override object Clone()
        {
            Utilities.Trace ("HistogramOptions::Clone()");
            // Relies on the base Clone returning a HistogramOptions, or this cast throws; the
            // fields assigned below are then set explicitly from this instance.
            HistogramOptions options = (HistogramOptions)base.Clone();
            options.RepartitionType = this.RepartitionType;
            options.SeriePerUserOrGroup = this.SeriePerUserOrGroup;
            options.ValueType = this.ValueType;
            options.TotalType = this.TotalType;
            options.ShowColoursForGoodAndBadAnswers = this.ShowColoursForGoodAndBadAnswers;
            return options;
        }
        public override string DefaultLabel()
        {
            return Locale.GetString("ResultOption_Histogram");
        }
        /// <summary>
        /// Each key overrides the current value only if the domain holds it, so missing keys keep
        /// the constructor defaults or earlier values. An int with no matching enum member is cast
        /// without a check. Returns this so the call can be chained.
        /// </summary>
        public ResultOptions Read(Settings settings, string domain)
        {
            // Read type
            int type;
            if (settings.GetItem(domain, "REPARTITIONTYPE", out type))
            {
                this.RepartitionType = (HistogramOptions.ERepartitionType) type;
            }
            bool b;
            if (settings.GetItem(domain, "SERIEPERQUESTIONORTHEME", out b))
            {
                this.SeriePerQuestionOrTheme=b;
            }
            if (settings.GetItem(domain, "SERIEPERUSERORGROUP", out b))
            {
                this.SeriePerUserOrGroup=b;
            }
            if (settings.GetItem(domain, "VALUETYPE", out type))
            {
                this.ValueType = (HistogramOptions.EValueType) type;
            }
            if (settings.GetItem(domain, "TOTALTYPE", out type))
            {
                this.TotalType = (HistogramOptions.ETotalType) type;
            }
            if (settings.GetItem(domain, "SHOWCOLOURSFORGOODANDBADANSWERS", out b))
            {
                this.ShowColoursForGoodAndBadAnswers=b;
            }
            return this;
        }
        /// <summary>
        /// Pairs with Read: the same keys, with enums written as ints and flags as bools.
        /// </summary>
        public override void Write(Settings settings, string domain)
        {
            base.Write(settings, domain);
            settings.SetItem(domain, "REPARTITIONTYPE", (int) this.RepartitionType);
            settings.SetItem(domain, "SERIEPERQUESTIONORTHEME", this.SeriePerQuestionOrTheme);
            settings.SetItem(domain, "SERIEPERUSERORGROUP", this.SeriePerUserOrGroup);
            settings.SetItem(domain, "VALUETYPE", (int) this.ValueType);
            settings.SetItem(domain, "TOTALTYPE", (int) this.TotalType);
            settings.SetItem(domain, "SHOWCOLOURSFORGOODANDBADANSWERS", this.ShowColoursForGoodAndBadAnswers);
        }
   }
}
