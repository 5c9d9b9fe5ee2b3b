namespace Example
{
    /// <summary>The scene "Main", reached from a stage start: the in-game objects and the chosen stage.</summary>
    public static class MainScene
    {
        public static void Build()
        {
        }
    }
}
