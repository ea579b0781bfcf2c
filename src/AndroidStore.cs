/// <summary>
/// Two values naming Android stores: GooglePlay and Amazon.
/// </summary>
public enum AndroidStore
{
    GooglePlay, Amazon
}
