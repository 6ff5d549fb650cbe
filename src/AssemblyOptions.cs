/*
 * Holds the result options for the assembly result type: the constructor fixes the type, Clone
 * copies the object, and reading and writing settings add nothing of their own beyond what the
 * base class writes.
 */
using System;
using System.Text;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using System.Windows.Forms;

namespace TelnoRa
{
    [Serializable]
    public class AssemblyOptions : ResultOptions
    {
        public AssemblyOptions()
		{
			ResultType = ResultType.RESULTTYPE_ASSEMBLY;
		}

        public override Object Clone()
        {
            Utilities.Trace("AssemblyOptions::Clone()");
            // MemberwiseClone is a shallow copy, so any reference-typed fields inherited from
            // ResultOptions are shared between the original and the clone.
            AssemblyOptions cloned = (AssemblyOptions)MemberwiseClone();
            return cloned;
        }

        public override String DefaultLabel()
        {
            return Locale.GetString("ResultOption_Assembly");
        }

        /// <summary>
        /// Reads nothing from the settings and returns this same instance.
        /// </summary>
        public ResultOptions Read(Settings settings, string domain)
        {
            return this;
        }

        public override void Write(Settings settings, string domain)
        {
            base.Write(settings, domain);
        }
    }
}
