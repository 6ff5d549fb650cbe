/*
 * Pairs a Result with its editing state: unmodified, modified, added or removed.
 */
namespace TelnoRa
{
    public class ResultEditionState
    {
        public Result Result;
        public EState State;
        public enum EState
        { 
            UNMODIFIED = 0,
            MODIFIED,
            ADDED,
            REMOVED
        }

        public ResultEditionState(Result result, EState state)
        {
            this.Result = result;
            this.State = state;
        }
    }
}
