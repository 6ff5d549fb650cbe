/*
 * Holds the settings for a podium-style result: how many steps it has, whether response times are
 * shown, and whether users or groups are ranked. The constructor marks the result type and sets
 * the defaults. Write stores the base options and then these three values under keys in the given
 * domain. Read changes a property only when its key is found, so absent keys keep their current
 * values, and it returns the same instance.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Security.Cryptography;


namespace TelnoRa
{
    [Serializable]
    public class PodiumOptions : ResultOptions
    {
        public enum EPodiumType
        {
            /// <summary>
            /// The integer values are what Write stores and Read casts back, with USERS 0 and
            /// GROUPS 1, so reordering the members changes the meaning of saved settings.
            /// </summary>
            USERS = 0,
            GROUPS,
        }

        public int          Steps { get; set; }
        public bool         ShowResponseTime { get; set; }
        public EPodiumType  PodiumType { get; set; }
    
        //----------------------------------------------------------------------
	    public PodiumOptions() : base()
        {
            ResultType          = ResultType.RESULTTYPE_PODIUM;
            PodiumType          = EPodiumType.USERS;
            Steps               = 3;
            ShowResponseTime    = true;
	    }

        //----------------------------------------------------------------------
        public override object Clone()
        {
            Utilities.Trace("PodiumOptions::Clone()");

	        // MemberwiseClone makes a shallow copy of every field, base-class fields included, so
	        // any reference-typed field is shared with the original.
	        PodiumOptions cr = (PodiumOptions) this.MemberwiseClone();

            cr.Steps                = Steps;
            cr.ShowResponseTime     = ShowResponseTime;
            cr.PodiumType           = PodiumType;

	        return cr;
        }

        //----------------------------------------------------------------------
        public override string DefaultLabel()
        {
            return Locale.GetString("ResultOption_Podium");
        }

        //----------------------------------------------------------------------
        //----------------------------------------------------------------------
        //----------------------------------------------------------------------
        public ResultOptions Read(Settings settings, string domain)
        {
            int itemInt;

            // GetItem reports through its return value whether the key was read, and only then is
            // the property overwritten.
            if (settings.GetItem(domain, "STEPS", out itemInt))
                Steps = itemInt;

            bool itemBool;

            if (settings.GetItem(domain, "SHOWRESPONSETIME", out itemBool))
                ShowResponseTime = itemBool;

            // The cast does not check its range: a stored 5 becomes an EPodiumType value that
            // matches neither named member.
            if (settings.GetItem(domain, "PODIUMTYPE", out itemInt))
                PodiumType = (EPodiumType) itemInt;

            return this;
        }

        public override void Write(Settings settings, string domain)
        {
            base.Write(settings, domain);

            settings.SetItem(domain, "STEPS", Steps);
            settings.SetItem(domain, "SHOWRESPONSETIME", ShowResponseTime);
            settings.SetItem(domain, "PODIUMTYPE", (int) PodiumType);
        }
    }

}
