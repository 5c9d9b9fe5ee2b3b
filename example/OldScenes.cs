namespace Example
{
    /// <summary>The older boot scene and the older stage select with its shop.</summary>
    public static class OldScenes
    {
        public static void Register()
        {
        }
    }
}
