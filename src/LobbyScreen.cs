/*
 * Shows the gamertags of a network session's gamers as menu entries, read once when the screen is
 * built; cancelling disposes the session before closing the screen.
 */
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Net;

namespace BrareTro
{
    /// <summary>
    /// Lists the gamers in a network session. Leaving the lobby leaves the session.
    /// </summary>
    public class LobbyScreen : MenuScreen
    {
        private readonly NetworkSession networkSession;

        public LobbyScreen(NetworkSession networkSession)
        {
            this.networkSession = networkSession;

            foreach (Gamer gamer in networkSession.AllGamers)
            {
                MenuEntries.Add(gamer.Gamertag);
            }
            // An empty session still shows one entry, so the menu has something to draw and
            // select.
            if (MenuEntries.Count == 0)
            {
                MenuEntries.Add("Waiting for players...");
            }
        }

        protected override void OnCancel()
        {
            networkSession.Dispose();
            ExitScreen();
        }
    }
}
