/*
 * Starts the game after hooking the phone lifecycle events and mouse-driven touch input to it,
 * then runs its loop until it exits.
 */
using System;
using Microsoft.Phone.Shell;

namespace NewMinesweeping
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main(string[] args)
        {
            PhoneApplicationService phone = new PhoneApplicationService();
            using (Game1 game = new Game1())
            {
                // This has to come before game.Run, or the Launching event would miss the graphics
                // device's creation.
                phone.Run(game);
                game.Components.Add(new TouchScreen(game));
                game.Run();
            }
        }
    }
}
