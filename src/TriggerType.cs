/// <summary>
/// Three trigger kinds as plain enum values: Enter, Exit and Stay.
/// </summary>
public enum TriggerType
{
    Enter, Exit, Stay
}
