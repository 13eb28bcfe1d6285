/*
 * Repeats the lock-counted release sequence of a screen on a UserControl and adds a closing veto.
 * Release first consults CanBeClosed; if it is false, it may show an error box and then lets
 * BeforeClosing decide. Only an allowed closure destroys the layout, informs the owner and drops
 * the references. Releasing returns that outcome, so a held lock and a veto both yield false.
 * OnLayout is marshalled onto the control's UI thread.
 */
using System.ComponentModel;
using System.Windows.Forms;
using ArchitectureLayer.Services;
using KernelInterfaces.Architecture;
using KernelInterfaces.Techno;
using ArchitectureLayer.Properties;

namespace ArchitectureLayer.HMI
{
    [ToolboxItem(false)]
    public class UserScreen : UserControl, IDomainScreen, IScreen
    {
        private volatile bool isDisplayed;
        private volatile bool releaseIsRequired;
        private volatile uint locksCount;

        protected GraphicalService owner;
        private IScreenContainer screenContainer;

        /// <summary>
        /// Backing field for CanBeClosed; it starts true, so a screen closes unless a subclass
        /// clears it.
        /// </summary>
        private bool canBeClosed = true;

        public UserScreen() : base()
        {
        }

        #region IScreen members

        public bool Releasing()
        {
            bool canBeClosed = CanRelease();

            if (canBeClosed)
            {
                // A veto inside Release turns this into false even though no lock is held.
                canBeClosed = Release();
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
            if (locksCount > 0)
            {
                locksCount--;
            }
            if (locksCount == 0)
            {
                if (releaseIsRequired)
                {
                    releaseIsRequired = false;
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
        /// Example: with CanBeClosed false and DisplayWarningBeforeClosing true, the warning box is
        /// shown, the default BeforeClosing returns true, CanBeClosed becomes true and the layout
        /// is destroyed, so the call returns true. The stored true also skips the check on later
        /// calls unless the property is overridden.
        /// </summary>
        protected bool Release()
        {
            if (!CanBeClosed)
            {
                if (DisplayWarningBeforeClosing)
                {
                    MessageBox.Show(Resources.CLOSURE_WARNING_MESSAGE, Resources.CLOSURE_BOX_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                CanBeClosed = BeforeClosing();
            }

            if (CanBeClosed)
            {
            DestroyLayout();

                // Owner is still null here when Initialize was never called.
                if (owner != null)
                {
                    owner.ScreenReleased(this);
                }

            screenContainer = null;
            owner = null;
            }

            return CanBeClosed;
        }

        private bool CanRelease()
        {
            bool success;
            lock (this)
            {
                success = (locksCount < 1);
            }

            return success;
        }

        #endregion

        #region IScreen members

        public void Display(IScreenContainer container, string context)
        {
            isDisplayed = true;
            screenContainer = container;
            BuildLayout(context);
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

        protected virtual bool CanBeClosed
        {
            get
            {
                return canBeClosed;
            }

            set
            {
                canBeClosed = value;
            }
        }

        /// <summary>
        /// Defaults to false; it is read only when CanBeClosed is false at release time.
        /// </summary>
        protected virtual bool DisplayWarningBeforeClosing
        {
            get;
            set;
        }

        /// <summary>
        /// The default accepts closure; an override returning false keeps the screen alive and
        /// makes Release return false.
        /// </summary>
        protected virtual bool BeforeClosing()
        {
            return true;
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
                // With no container recorded, a displayed screen is left as it is.
                if (screenContainer != null)
                {
                    screenContainer.RequestToReleaseScreen();
                }
            }
            else
            {
                Releasing();
            }
        }

        public virtual void SetPresenterProperty(string type, string propertyValue, string propertyName)
        {
        }

        public virtual void Removing()
        {
        }

        #endregion

        public delegate void OnLayoutDelegate(LayoutEventArgs e);

        protected override void OnLayout(LayoutEventArgs e)
        {
            // A delegate bound to base.OnLayout calls the base implementation directly, so
            // invoking it does not re-enter this override.
            OnLayoutDelegate layoutDelegate = new OnLayoutDelegate(base.OnLayout);
            if (InvokeRequired)
            {
                // Invoke blocks until the UI thread has run the layout, so layout never runs on a
                // worker thread.
                Invoke(layoutDelegate, new object[] { e });
            }
            else
            {
                base.OnLayout(e);
            }
        }
    }
}
