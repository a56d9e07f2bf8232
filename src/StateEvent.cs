/// <summary>
/// Empty payload type passed to state enter, execute and exit calls.
/// </summary>
public class StateEvent
{

}
