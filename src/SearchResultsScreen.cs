/*
 * Lists the sessions a finished search found. It starts with a placeholder, and SessionsFound,
 * hooked to the search's busy screen, ends the find and replaces the entries with host gamertags.
 * Selecting a listed session starts an asynchronous join behind another busy screen. Its
 * completion closes this list and opens the session's lobby.
 */
using Microsoft.Xna.Framework.Net;

namespace BrareTro
{
    /// <summary>
    /// Lists the sessions a search found; selecting one joins it and opens its lobby.
    /// </summary>
    public class SearchResultsScreen : MenuScreen
    {
        private AvailableNetworkSessionCollection availableSessions;

        public SearchResultsScreen(NetworkSessionType sessionType)
        {
            MenuEntries.Add("Searching...");
        }

        /// <summary>
        /// Ends the search and lists what it found.
        /// </summary>
        public void SessionsFound(object sender, OperationCompletedEventArgs e)
        {
            availableSessions = NetworkSession.EndFind(e.AsyncResult);

            MenuEntries.Clear();
            foreach (AvailableNetworkSession availableSession in availableSessions)
            {
                MenuEntries.Add(availableSession.HostGamertag);
            }
            if (MenuEntries.Count == 0)
            {
                MenuEntries.Add("No sessions found.");
            }
        }

        protected override void OnSelectEntry(int entryIndex)
        {
            // Before the search ends, availableSessions is null, and the "No sessions found."
            // placeholder at index 0 lies past an empty collection, so neither starts a join.
            if (availableSessions != null && entryIndex < availableSessions.Count)
            {
                NetworkBusyScreen networkBusyScreen = new NetworkBusyScreen("Joining the session...", NetworkSession.BeginJoin(availableSessions[entryIndex], null, null));
                networkBusyScreen.OperationCompleted += SessionJoined;
                ScreenManager.AddScreen(networkBusyScreen);
            }
        }

        private void SessionJoined(object sender, OperationCompletedEventArgs e)
        {
            ExitScreen();
            ScreenManager.AddScreen(new LobbyScreen(NetworkSession.EndJoin(e.AsyncResult)));
        }
    }
}
