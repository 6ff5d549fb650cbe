/*
 * Holds the settings of a pie chart result: how answers are split into sectors, whether values
 * show as counts or percentages, what the total counts, and how data is grouped. Each setting is
 * an enum stored in Settings as its integer value under a fixed key within a domain. Write and
 * Read use the same four keys, so a written set reads back unchanged.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace TelnoRa
{
    [Serializable]
    public class SectorOptions : ResultOptions
    {
        public enum ERepartitionType { OCCURRENCES_PER_ANSWER, GOOD_AND_BAD_ANSWERS, GOOD_ANSWERS, BAD_ANSWERS, SCORES };
        public enum EValueType { VALUE, PERCENTAGE };
        public enum ETotalType { VOICES, ANSWERS };
        public enum EGroupType { QUESTIONS_OR_THEMES, USERS_OR_GROUPS };

        private ERepartitionType m_repartitionType;
        private EValueType m_valueType;
        private ETotalType m_totalType;
        private EGroupType m_groupType;

        public ERepartitionType RepartitionType
        {
            get { return m_repartitionType; }
            set { m_repartitionType = value; }
        }
        public EValueType ValueType
        {
            get { return m_valueType; }
            set { m_valueType = value; }
        }
        public ETotalType TotalType
        {
            get { return m_totalType; }
            set { m_totalType = value; }
        }
        public EGroupType GroupType
        {
            get { return m_groupType; }
            set { m_groupType = value; }
        }

        public SectorOptions()
        {
            // Marks these options as a pie chart. The four enum fields start at their first
            // member, whose value is 0.
            this.ResultType = TelnoRa.ResultType.RESULTTYPE_PIE;
        }

        override public object Clone()
        {
            Utilities.Trace("SectorOptions::Clone()");
            // MemberwiseClone makes a shallow copy that already carries the enum values, which are
            // then assigned once more.
            SectorOptions so = (SectorOptions)this.MemberwiseClone();
            so.RepartitionType = this.RepartitionType;
            so.ValueType = this.ValueType;
            so.TotalType = this.TotalType;
            so.GroupType = this.GroupType;
            return so;
        }

        override public string DefaultLabel()
        {
            return Locale.GetString("ResultOption_Sectors");
        }

        public ResultOptions Read(Settings settings, string domain)
        {
            int value;

            // Each key is applied only when it is found, so a missing key keeps the current value.
            // The int is cast to the enum without a range check, so a stored number outside the
            // enum is kept as it is.
            if (settings.GetItem(domain, "REPARTITIONTYPE", out value))
            {
                this.RepartitionType = (ERepartitionType)value;
            }

            if (settings.GetItem(domain, "VALUETYPE", out value))
            {
                this.ValueType = (EValueType)value;
            }

            if (settings.GetItem(domain, "TOTALTYPE", out value))
            {
                this.TotalType = (ETotalType)value;
            }

            if (settings.GetItem(domain, "GROUPTYPE", out value))
            {
                this.GroupType = (EGroupType)value;
            }
            // Returns the instance itself, so the call can be chained on a newly created object.
            return this;
        }

        override public void Write(Settings settings, string domain)
        {
            // The base fields are written first, under the same domain as the sector keys.
            base.Write(settings, domain);
            settings.SetItem(domain, "REPARTITIONTYPE", (int)this.RepartitionType);
            settings.SetItem(domain, "VALUETYPE", (int)this.ValueType);
            settings.SetItem(domain, "TOTALTYPE", (int)this.TotalType);
            settings.SetItem(domain, "GROUPTYPE", (int)this.GroupType);
        }
    }
}
