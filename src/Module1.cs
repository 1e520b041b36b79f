namespace Obsalin
{
    public static class Module1
    {
        /// <summary>The code hides its own strings behind this call; the text comes back as it is given.</summary>
        public static string SERT(string text, int key)
        {
            return text;
        }
    }
}
