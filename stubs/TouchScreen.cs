// Stand-in for the phone's touch screen: MonoGame's DesktopGL platform feeds nothing into TouchPanel,
// so this component turns the mouse into fingers each frame through TouchPanel's internal AddEvent.
// The left button is a finger that follows the pointer while held; the right button is a finger
// that stays where it was pressed until the button is released.
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;

namespace Microsoft.Phone.Shell
{
    public class TouchScreen : GameComponent
    {
        private const int LeftFinger = 0;
        private const int RightFinger = 1;

        private static readonly MethodInfo addEvent = typeof(TouchPanel).GetMethod(
            "AddEvent",
            BindingFlags.Static | BindingFlags.NonPublic,
            null,
            new[] { typeof(int), typeof(TouchLocationState), typeof(Vector2) },
            null);

        private MouseState last;
        private Vector2 rightPosition;

        public TouchScreen(Game game)
            : base(game)
        {
        }

        /// <summary>
        /// Puts one finger event on the touch screen, as the phone's hardware would.
        /// </summary>
        public static void Touch(int id, TouchLocationState state, Vector2 position)
        {
            addEvent.Invoke(null, new object[] { id, state, position });
        }

        public override void Update(GameTime gameTime)
        {
            MouseState mouse = Mouse.GetState();
            Vector2 position = new Vector2(mouse.X, mouse.Y);
            if (mouse.RightButton == ButtonState.Pressed && last.RightButton == ButtonState.Released)
            {
                rightPosition = position;
                Touch(RightFinger, TouchLocationState.Pressed, rightPosition);
            }
            else if (mouse.RightButton == ButtonState.Released && last.RightButton == ButtonState.Pressed)
            {
                Touch(RightFinger, TouchLocationState.Released, rightPosition);
            }
            if (mouse.LeftButton == ButtonState.Pressed && last.LeftButton == ButtonState.Released)
            {
                Touch(LeftFinger, TouchLocationState.Pressed, position);
            }
            else if (mouse.LeftButton == ButtonState.Pressed && (mouse.X != last.X || mouse.Y != last.Y))
            {
                Touch(LeftFinger, TouchLocationState.Moved, position);
            }
            else if (mouse.LeftButton == ButtonState.Released && last.LeftButton == ButtonState.Pressed)
            {
                Touch(LeftFinger, TouchLocationState.Released, position);
            }
            last = mouse;
            base.Update(gameTime);
        }
    }
}
