using ArchitectureLayer.Services;

namespace ArchitectureLayer.Architecture
{
    /// <summary>
    /// An error raised by an architecture element, passed on to its owner.
    /// </summary>
    public class ErrorMessage
    {
        public ErrorMessage(ErrorLevel level, string message)
        {
            Level = level;
            Message = message;
        }

        public ErrorLevel Level { get; private set; }

        public string Message { get; private set; }
    }

    /// <summary>
    /// Handles a change of the loaded architecture.
    /// </summary>
    public delegate void ArchitectureUpdatedHandler();
}
