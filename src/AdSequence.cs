/// <summary>
/// Serializable AdNetwork order with two fail-over networks; IsFirst reads true once per instance,
/// then false.
/// </summary>
[System.Serializable]
public class AdSequence
{
    public AdNetwork[] adSequence;
    public AdNetwork failOver;
    public AdNetwork failOver2;
    public bool skipFirst;
    public int Count;
    bool first = true;

    public bool IsFirst
    {
        get
        {
            bool wasFirst = first;
            first = false;
            return wasFirst;
        }
    }
}
