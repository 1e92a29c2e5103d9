// Stand-in for Microsoft.Phone.Shell.PhoneApplicationService of the Windows Phone SDK, which no
// package serves for the desktop: the application's lifecycle events and the State dictionary
// that outlives a deactivation. Run raises the events for the game, as the phone does: Launching
// once the graphics device exists, Closing when the game exits, Deactivated when its window loses
// the focus and Activated when it gets it back. Also the namespace Microsoft.Phone.Controls.
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Phone.Shell
{
    public class PhoneApplicationService
    {
        public PhoneApplicationService()
        {
            State = new Dictionary<string, object>();
            Current = this;
        }

        public static PhoneApplicationService Current { get; private set; }

        public IDictionary<string, object> State { get; private set; }

        public event EventHandler<LaunchingEventArgs> Launching;
        public event EventHandler<ClosingEventArgs> Closing;
        public event EventHandler<ActivatedEventArgs> Activated;
        public event EventHandler<DeactivatedEventArgs> Deactivated;

        /// <summary>
        /// Raises the lifecycle events for the game that the application runs.
        /// </summary>
        public void Run(Game game)
        {
            bool deactivated = false;
            IGraphicsDeviceService graphics = (IGraphicsDeviceService)game.Services.GetService(typeof(IGraphicsDeviceService));
            graphics.DeviceCreated += delegate
            {
                if (Launching != null)
                {
                    Launching(this, new LaunchingEventArgs());
                }
            };
            game.Exiting += delegate
            {
                if (Closing != null)
                {
                    Closing(this, new ClosingEventArgs());
                }
            };
            game.Deactivated += delegate
            {
                deactivated = true;
                if (Deactivated != null)
                {
                    Deactivated(this, new DeactivatedEventArgs());
                }
            };
            game.Activated += delegate
            {
                if (deactivated && Activated != null)
                {
                    Activated(this, new ActivatedEventArgs());
                }
                deactivated = false;
            };
        }
    }

    public class LaunchingEventArgs : EventArgs
    {
    }

    public class ClosingEventArgs : EventArgs
    {
    }

    public class ActivatedEventArgs : EventArgs
    {
    }

    public class DeactivatedEventArgs : EventArgs
    {
    }
}

namespace Microsoft.Phone.Controls
{
}
