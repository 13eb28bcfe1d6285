/*
 * Keeps the kernel's conditions in a dictionary that also serves as the lock for every state
 * field. After each ChangeCondition or Release, UpdateState works out one current state from those
 * conditions and the started and released flags, then wakes any thread blocked in WaitForState.
 * FunctionCanBeLaunched checks a function against a fixed table of the functions each state
 * allows. ChangeCondition raises the starting and stopping events only when the initialization or
 * release condition changes value, and only after the lock is left.
 */
using System.Collections.Generic;
using System.Threading;

namespace ArchitectureLayer.Architecture.States
{
    /// <summary>
    /// State of the kernel, worked out from its conditions: UP once built, UPDATING_TOPOLOGY while
    /// an initialization or a topology change is asked, RUNNING, SAVING while a save is asked and
    /// no domain action runs, RELEASING while a release is asked and no domain action runs, and
    /// RELEASED. Each state allows its own functions.
    /// </summary>
    internal class StatesManager : IStatesManager
    {
        private const int _WAIT_FOR_STATE_TIMEOUT = 30000;

        /// <summary>
        /// Has an entry for each of the seven states UpdateState can set, so the lookup in
        /// FunctionCanBeLaunched finds a key for every state. RELEASED and NotAllowed allow
        /// nothing, so every function is refused while a release waits for domain actions to end.
        /// </summary>
        private static readonly Dictionary<States, Functions[]> allowedFunctions = new Dictionary<States, Functions[]>
        {
            { States.UP, new Functions[] { Functions.ArchiLayer_Initialize, Functions.ArchiLayer_PrepareToRelease } },
            { States.UPDATING_TOPOLOGY, new Functions[] { Functions.ArchiLayer_GetInformationProvider, Functions.ArchiLayer_GetServiceProvider,
                Functions.IInternalServicesProvider_ExecuteInternalService, Functions.IServicesManager_StartDomainAction } },
            { States.RUNNING, new Functions[] { Functions.ArchiLayer_GetInformationProvider, Functions.ArchiLayer_GetServiceProvider,
                Functions.ArchiLayer_GetDataToSave, Functions.ArchiLayer_SetDataToLoad, Functions.ArchiLayer_PrepareToRelease,
                Functions.ArchiLayer_UpdateDynamicModules, Functions.IInternalServicesProvider_ExecuteInternalService,
                Functions.IInternalServicesProvider_GetGraphicalServiceScreen, Functions.IServicesManager_StartDomainAction } },
            { States.SAVING, new Functions[] { Functions.ArchiLayer_GetInformationProvider, Functions.ArchiLayer_GetServiceProvider,
                Functions.IInternalServicesProvider_ExecuteInternalService } },
            { States.RELEASING, new Functions[] { Functions.IInternalServicesProvider_ExecuteInternalService } },
            { States.RELEASED, new Functions[0] },
            { States.NotAllowed, new Functions[0] }
        };

        /// <summary>
        /// A condition never set reads as false through GetCondition. WaitForState also uses this
        /// object as its monitor.
        /// </summary>
        private readonly Dictionary<Conditions, bool> conditions = new Dictionary<Conditions, bool>();
        /// <summary>
        /// Set when initialization first ends and cleared when a release is asked.
        /// </summary>
        private bool started;
        /// <summary>
        /// Never set back to false, so once RELEASED is reached it is final.
        /// </summary>
        private bool released;
        private States currentState = States.UP;

        public event IStartingHandler StartingArchitecture;

        public event IStoppingHandler StoppingArchitecture;

        public States CurrentState
        {
            get { lock (conditions) { return currentState; } }
        }

        public bool FunctionCanBeLaunched(Functions functionToLaunch)
        {
            // The state is read under the lock but checked after the lock is left, so the state
            // can change right after the answer is given.
            return System.Array.IndexOf(allowedFunctions[CurrentState], functionToLaunch) >= 0;
        }

        /// <summary>
        /// The first end of an initialization starts the architecture; a release request stops it.
        /// The events are raised outside the lock.
        /// </summary>
        public void ChangeCondition(Conditions conditionToChange, bool newConditionValue)
        {
            bool starting = false;
            bool stopping = false;
            lock (conditions)
            {
                // The old value is needed because the events fire only when a value changes. For
                // example, INITIALIZATION_REQUESTED going from true to false while not started
                // raises StartingArchitecture once; setting it to false again does nothing.
                bool oldValue = GetCondition(conditionToChange);
                conditions[conditionToChange] = newConditionValue;
                if (conditionToChange == Conditions.INITIALIZATION_REQUESTED && oldValue && !newConditionValue && !started)
                {
                    started = starting = true;
                }
                // A release asked before initialization has ended leaves started false and raises
                // no stopping event.
                if (conditionToChange == Conditions.RELEASE_REQUESTED && newConditionValue && !oldValue && started)
                {
                    started = false;
                    stopping = true;
                }
                // The release request going from true to false marks the kernel as released.
                if (conditionToChange == Conditions.RELEASE_REQUESTED && oldValue && !newConditionValue)
                {
                    released = true;
                }
                UpdateState();
            }
            // Handlers run after the lock is left, so other threads can change conditions or read
            // the state while a handler runs.
            if (starting && StartingArchitecture != null)
            {
                StartingArchitecture();
            }
            if (stopping && StoppingArchitecture != null)
            {
                StoppingArchitecture();
            }
        }

        /// <summary>
        /// True once the state is reached; false when it is not reached within 30 seconds.
        /// </summary>
        public bool WaitForState(States awaitedState)
        {
            lock (conditions)
            {
                // PulseAll wakes waiters on every update, so the awaited state is checked again
                // after each wake. Each wait restarts the 30-second timeout, so the total wait can
                // exceed 30 seconds; a single silent wait of 30 seconds returns false.
                while (currentState != awaitedState)
                {
                    if (!Monitor.Wait(conditions, _WAIT_FOR_STATE_TIMEOUT))
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        public void Release()
        {
            lock (conditions)
            {
                released = true;
                UpdateState();
            }
        }

        private bool GetCondition(Conditions condition)
        {
            bool value;
            return conditions.TryGetValue(condition, out value) && value;
        }

        /// <summary>
        /// The checks run in priority order. With RELEASE_REQUESTED and
        /// DOMAIN_ACTIONS_STILL_RUNNING both true, the state is NotAllowed, then RELEASING once the
        /// actions flag turns false. A save asked while actions run leaves the state at RUNNING.
        /// </summary>
        private void UpdateState()
        {
            bool actionsRunning = GetCondition(Conditions.DOMAIN_ACTIONS_STILL_RUNNING);
            States newState;
            if (released)
            {
                newState = States.RELEASED;
            }
            else if (GetCondition(Conditions.RELEASE_REQUESTED))
            {
                newState = actionsRunning ? States.NotAllowed : States.RELEASING;
            }
            else if (GetCondition(Conditions.INITIALIZATION_REQUESTED) || GetCondition(Conditions.TOPOLOGY_CHANGE_REQUESTED))
            {
                newState = States.UPDATING_TOPOLOGY;
            }
            else if (!started)
            {
                // Reached only before initialization first ends, because the release branch above
                // takes every case in which started was cleared by a release.
                newState = States.UP;
            }
            else if (GetCondition(Conditions.SAVE_REQUESTED) && !actionsRunning)
            {
                newState = States.SAVING;
            }
            else
            {
                newState = States.RUNNING;
            }
            currentState = newState;
            // Pulses even when the state did not change; the waiters check the state again.
            Monitor.PulseAll(conditions);
        }
    }
}
