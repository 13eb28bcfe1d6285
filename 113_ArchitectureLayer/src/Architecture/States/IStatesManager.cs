namespace ArchitectureLayer.Architecture.States
{
    /// <summary>
    /// Handling Architecture starting
    /// </summary>
    public delegate void IStartingHandler();

    /// <summary>
    /// Handling Architecture stopping
    /// </summary>
    public delegate void IStoppingHandler();

    /// <summary>
    /// IHM states manager interface
    /// </summary>
    public interface IStatesManager
    {
        /// <summary>
        /// Architecture is starting
        /// </summary>
        event IStartingHandler StartingArchitecture;

        /// <summary>
        /// Architecture is stopping
        /// </summary>
        event IStoppingHandler StoppingArchitecture;

        /// <summary>
        /// Determines if a function can be launched
        /// </summary>
        /// <param name="functionToLaunch">Function to launch</param>
        /// <returns>True when it depends on the current state</returns>
        bool FunctionCanBeLaunched(Functions functionToLaunch);
        
        /// <summary>
        /// Change condition
        /// </summary>
        /// <param name="conditionToChange">Condition to change</param>
        /// <param name="newConditionValue">New condition value</param>
        void ChangeCondition(Conditions conditionToChange, bool newConditionValue);

        /// <summary>
        /// Wait for a state to occur
        /// </summary>
        /// <param name="awaitedState">Awaited state</param>
        /// <returns>True if you have to abort the release</returns>
        bool WaitForState(States awaitedState);
    }
}
