/*
 * Gives a WinForms control a guarded release sequence driven by a GraphicalService owner and an
 * IScreenContainer. Initialize stores the owner, Display records the container and builds the
 * layout, and subclasses bracket ongoing work with IncreaseLocks and DecreaseLocks. Unload stops
 * actions and, for a displayed screen, asks the container to release it; otherwise it calls
 * Releasing. Releasing tears down at once when no lock is held; otherwise it leaves a pending
 * request, which the DecreaseLocks call that reaches zero carries out before telling the container
 * it is ready.
 */
using System.ComponentModel;
using System.Windows.Forms;
using ArchitectureLayer.Services;
using KernelInterfaces.Architecture;
using KernelInterfaces.Techno;

#pragma warning disable CS0108, CS0114
namespace ArchitectureLayer.HMI
{
    [ToolboxItem(false)]

    [System.Serializable()]
    public class Screen : ComControl, IDomainScreen, IScreen
    {
        /// <summary>
        /// Only ever set to true, in Display, so once shown a screen is always released through its
        /// container.
        /// </summary>
        private volatile bool isDisplayed;
        /// <summary>
        /// Set when Releasing finds locks held; cleared by the DecreaseLocks call that performs the
        /// deferred release.
        /// </summary>
        private volatile bool releaseIsRequired;
        private volatile uint locksCount;

        protected GraphicalService owner;
        private IScreenContainer screenContainer;

        public Screen()
            : base()
        {
        }

        public Screen(string text)
            : base(text)
        {
        }

        public Screen(string text, int left, int top, int width, int height)
            : base(text, left, top, width, height)
        {
        }

        public Screen(Control parent, string text) : base(parent, text)
        {
        }

        public Screen(Control parent, string text, int left, int top, int width, int height)
            : base(parent, text, left, top, width, height)
        {
        }

        /// <summary>
        /// Returns true when the screen was released now, and false when the release is postponed
        /// until the lock count drops to zero.
        /// </summary>
        public bool Releasing()
        {
            bool canBeClosed = CanRelease();

            if (canBeClosed)
            {
                Release();
            }
            else
            {
                releaseIsRequired = true;
            }


            return canBeClosed;
        }

        protected void IncreaseLocks()
        {
            locksCount++;
        }

        protected void DecreaseLocks()
        {
            // The deferred release runs on the call that brings the count to zero, and only once
            // per request.
            if (locksCount > 0)
            {
                // Without the guard, a decrement at zero would wrap the unsigned count to
                // uint.MaxValue and hold off release.
                locksCount--;
            }
            if (locksCount == 0)
            {
                if (releaseIsRequired)
                {
                    releaseIsRequired = false;
                    // Captured first because Release sets screenContainer to null.
                    IScreenContainer container = screenContainer;
                    Release();

                    if (container != null)
                    {
                        container.OnReadyToRelease();
                    }
                }
            }
        }

        /// <summary>
        /// The subclass destroys its layout before the owner is told, and both references are
        /// dropped last.
        /// </summary>
        private void Release()
        {
            DestroyLayout();

            owner.ScreenReleased(this);
            screenContainer = null;
            owner = null;
        }

        private bool CanRelease()
        {
            bool success;
            lock (this)
            {
                // With an unsigned count this holds only at zero.
                success = (locksCount < 1);
            }

            return success;
        }

        #region IScreen members

        public void Display(IScreenContainer container, string context)
        {
            isDisplayed = true;
            screenContainer = container;
            BuildLayout(context);
        }
         

        public void SetPresenterProperty(string type, string propertyName, string propertyValue)
        {
        }

        #endregion

        protected virtual void BuildLayout(string context)
        {
        }

        protected virtual void DestroyLayout()
        {
        }

        protected virtual void StopAllActions()
        {
        }

        #region IScreen members

        public virtual void Initialize(GraphicalService graphicalService)
        {
            owner = graphicalService;
        }

        public void Unload()
        {
            StopAllActions();

            if (isDisplayed)
            {
                screenContainer.RequestToReleaseScreen();
            }
            else
            {
                Releasing();
            }
        }

        public virtual void Removing()
        {
        }

        #endregion
    }
}
#pragma warning restore CS0108, CS0114
