// Stand-in for the analytics service: it writes the event it was given.
using UnityEngine;

public static class FlurryManager
{
    public static void RecordFlurry(Event_Resource resource, string value)
    {
        Debug.Log(string.Format("Flurry: {0} {1}", resource, value));
    }
}
