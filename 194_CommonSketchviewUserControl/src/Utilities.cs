namespace CommonSketchviewUserControl
{
    public static class Utilities
    {
        /// <summary>
        /// Keeps the text before the first space, so "50 Hz" gives "50"; null or empty gives an empty string.
        /// </summary>
        public static string GetValueWithoutUnit(string numericText)
        {
            return string.IsNullOrEmpty(numericText) ? string.Empty : numericText.Split(' ')[0];
        }
    }
}
