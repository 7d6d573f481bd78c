// Stand-in for the ad service: showing an ad prints one line and does nothing else.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Show() => Debug.Log("advertisement shown");
    }
}
