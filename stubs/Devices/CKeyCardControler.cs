// Stand-in for the SunARS OCX's key status constants, as VoteDiagnosticForm uses them.
public class CKeyCardControler
{
    public enum KeyStatus
    {
        KS_OPENNED = 1
    }
}
