namespace Tools
{
  /// <summary>
  /// State of a timed sequence of LogPerfo.
  /// </summary>
  public enum State
  {
    Start,
    Stop
  }
}
