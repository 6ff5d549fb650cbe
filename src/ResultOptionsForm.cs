/*
 * Moves a result's options to and from whichever options control is held in Control, choosing the
 * control class from the result type. UpdateResultOptions pushes a Result and its options into the
 * control. SaveResultOptions asks the control to write its state back into a given options object.
 * Both switch on the same five result types and do nothing for any other type.
 */
using System.Windows.Forms;

namespace TelnoRa
{
    public class ResultOptionsForm
    {
        public Control Control { get; set; }

        /// <summary>
        /// Does nothing when no control is set or the result has no options. If the control's class
        /// does not match the result type, the cast throws InvalidCastException.
        /// </summary>
        public virtual void UpdateResultOptions(Result result)
        {
            if (Control != null && result.ResultOptions != null)
            {
                switch (result.ResultOptions.ResultType)
                {
                    case ResultType.RESULTTYPE_HISTOGRAM: { HistogramOptionsControl opts = (HistogramOptionsControl)Control; opts.Result = result; opts.UpdateResultOptions(result.ResultOptions); break; }
                    case ResultType.RESULTTYPE_PIE: { SectorOptionsControl opts = (SectorOptionsControl)Control; opts.Result = result; opts.UpdateResultOptions(result.ResultOptions); break; }
                    case ResultType.RESULTTYPE_ASSEMBLY: { AssemblyOptionsControl opts = (AssemblyOptionsControl)Control; opts.Result = result; opts.UpdateResultOptions(result.ResultOptions); break; }
                    case ResultType.RESULTTYPE_RANK: { RankOptionsControl opts = (RankOptionsControl)Control; opts.Result = result; opts.UpdateResultOptions(result.ResultOptions); break; }
                    case ResultType.RESULTTYPE_PODIUM: { PodiumOptionsControl opts = (PodiumOptionsControl)Control; opts.Result = result; opts.UpdateResultOptions(result.ResultOptions); break; }
                }
            }
        }

        /// <summary>
        /// The caller passes the type, so it must match the control currently held. Only options is
        /// checked for null here.
        /// </summary>
        public virtual void SaveResultOptions(ResultType type, ResultOptions options)
        {
            if (options != null)
            {
                switch (type)
                {
                    case ResultType.RESULTTYPE_HISTOGRAM: { HistogramOptionsControl opts = (HistogramOptionsControl)Control; opts.SaveResultOptions(options); break; }
                    case ResultType.RESULTTYPE_PIE: { SectorOptionsControl opts = (SectorOptionsControl)Control; opts.SaveResultOptions(options); break; }
                    case ResultType.RESULTTYPE_ASSEMBLY: { AssemblyOptionsControl opts = (AssemblyOptionsControl)Control; opts.SaveResultOptions(options); break; }
                    case ResultType.RESULTTYPE_RANK: { RankOptionsControl opts = (RankOptionsControl)Control; opts.SaveResultOptions(options); break; }
                    case ResultType.RESULTTYPE_PODIUM: { PodiumOptionsControl opts = (PodiumOptionsControl)Control; opts.SaveResultOptions(options); break; }
                }
            }
        }
    }
}
