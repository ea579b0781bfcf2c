// Stand-in for the Unity engine (UnityEngine.Analytics): analytics events, logged.
namespace UnityEngine.Analytics
{
    public enum Gender { Male, Female, Unknown }

    public enum AnalyticsResult { Ok }

    public static class Analytics
    {
        /// <summary>
        /// Only logs and returns Ok; Unity's Analytics sends the event and can report errors.
        /// </summary>
        static AnalyticsResult Log(string line)
        {
            Debug.Log("Analytics: " + line);
            return AnalyticsResult.Ok;
        }
        public static AnalyticsResult CustomEvent(string customEventName) => Log("CustomEvent " + customEventName);
        public static AnalyticsResult SetUserGender(Gender gender) => Log("SetUserGender " + gender);
        public static AnalyticsResult SetUserBirthYear(int birthYear) => Log("SetUserBirthYear " + birthYear);
    }
}
