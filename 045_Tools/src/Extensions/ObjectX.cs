/*
 * Converts values while tolerating null: null becomes an empty string or 0, and text that
 * int.TryParse rejects, such as "12a", also gives 0.
 */
namespace Tools.Extensions
{
  public static class ObjectX
  {
    public static string ParseNaE(object toParse)
    {
      string forReturn = "";

      if (toParse != null)
        forReturn = toParse.ToString();

      return forReturn;
    }

    public static int ParseNaZ(object toParse)
    {
      int forReturn = 0;

      if (toParse != null)
        int.TryParse(toParse.ToString(), out forReturn);

      return forReturn;
    }
  }
}
