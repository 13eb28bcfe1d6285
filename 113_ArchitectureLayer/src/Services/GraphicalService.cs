using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ArchitectureLayer.HMI;

namespace ArchitectureLayer.Services
{
    /// <summary>
    /// Service that gives screens. Each CreateScreen builds a new screen, kept until it is released.
    /// </summary>
    public abstract class GraphicalService : Service
    {
        private static readonly Size _DEFAULT_SCREEN_SIZE = new Size(500, 700);

        private readonly List<IDomainScreen> screens = new List<IDomainScreen>();
        private IDomainScreen lastScreen;

        protected GraphicalService(string serviceId, IServiceOwner serviceOwner) : base(serviceId, serviceOwner)
        {
        }

        /// <summary>
        /// The screen built by the last successful CreateScreen.
        /// </summary>
        public IDomainScreen LastScreen
        {
            get { return lastScreen; }
        }

        /// <summary>
        /// A new screen of the service; null when it cannot be built.
        /// </summary>
        protected abstract IDomainScreen BuildScreen();

        public bool CreateScreen()
        {
            Size controlSize;
            return CreateScreen(out controlSize);
        }

        public bool CreateScreen(out Size controlSize)
        {
            controlSize = _DEFAULT_SCREEN_SIZE;
            IDomainScreen screen = BuildScreen();
            if (screen == null)
            {
                return false;
            }
            screen.Initialize(this);
            lock (screens)
            {
                screens.Add(screen);
            }
            lastScreen = screen;
            Control control = screen as Control;
            if (control != null && !control.Size.IsEmpty)
            {
                controlSize = control.Size;
            }
            return true;
        }

        /// <summary>
        /// Called by a screen once it is released.
        /// </summary>
        public void ScreenReleased(IDomainScreen screen)
        {
            lock (screens)
            {
                screens.Remove(screen);
            }
            if (lastScreen == screen)
            {
                lastScreen = null;
            }
        }

        public void UnloadAllScreens()
        {
            List<IDomainScreen> toUnload;
            lock (screens)
            {
                toUnload = new List<IDomainScreen>(screens);
            }
            foreach (IDomainScreen screen in toUnload)
            {
                screen.Unload();
            }
        }
    }
}
