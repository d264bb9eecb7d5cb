/*
 * A menu that starts network sessions. Each choice begins an asynchronous find or create, shows a
 * NetworkBusyScreen for it and hooks a handler to its OperationCompleted event. The handlers end
 * the operation and go on: a quick match joins the first session found, a created session is
 * configured, and a created or joined session opens a LobbyScreen.
 */
using Microsoft.Xna.Framework.Net;

namespace BrareTro
{
    /// <summary>
    /// The ways to play over the network: join the first match found, host a session, or pick
    /// one from a search.
    /// </summary>
    public class NetworkPlayMenuScreen : MenuScreen
    {
        public NetworkPlayMenuScreen()
        {
            MenuEntries.Add("Quick Match");
            MenuEntries.Add("Create Session");
            MenuEntries.Add("Find Sessions");
            MenuEntries.Add("Back");
        }

        protected override void OnSelectEntry(int entryIndex)
        {
            // The cases follow the order in which the constructor added the entries.
            switch (entryIndex)
            {
                case 0:
                    // Searches for player-match sessions with room for one local gamer.
                    ShowBusy("Searching for a session...", NetworkSession.BeginFind(NetworkSessionType.PlayerMatch, 1, null, null, null)).OperationCompleted += QuickMatchSearchCompleted;
                    break;
                case 1:
                    // Hosts a player match for one local gamer and at most four gamers in all.
                    ShowBusy("Creating a session...", NetworkSession.BeginCreate(NetworkSessionType.PlayerMatch, 1, 4, null, null)).OperationCompleted += SessionCreated;
                    break;
                case 2:
                    SearchResultsScreen searchResultsScreen = new SearchResultsScreen(NetworkSessionType.PlayerMatch);
                    // The results screen goes on the stack before the busy screen, so the busy box
                    // sits over it and the search's completion fills that list.
                    ScreenManager.AddScreen(searchResultsScreen);
                    ShowBusy("Searching for a session...", NetworkSession.BeginFind(NetworkSessionType.PlayerMatch, 1, null, null, null)).OperationCompleted += searchResultsScreen.SessionsFound;
                    break;
                case 3:
                    OnCancel();
                    break;
            }
        }

        private NetworkBusyScreen ShowBusy(string message, System.IAsyncResult result)
        {
            NetworkBusyScreen networkBusyScreen = new NetworkBusyScreen(message, result);
            // The caller subscribes after this returns; the busy screen only checks for completion
            // in its Update, so the completion is not raised before the handler is attached.
            ScreenManager.AddScreen(networkBusyScreen);
            return networkBusyScreen;
        }

        private void QuickMatchSearchCompleted(object sender, OperationCompletedEventArgs e)
        {
            AvailableNetworkSessionCollection availableSessions = NetworkSession.EndFind(e.AsyncResult);
            if (availableSessions.Count > 0)
            {
                ShowBusy("Joining the session...", NetworkSession.BeginJoin(availableSessions[0], null, null)).OperationCompleted += SessionJoined;
            }
            else
            {
                // With nothing found, a message box says so and no join starts.
                ScreenManager.AddScreen(new MessageBoxScreen("No matches were found."));
            }
        }

        private void SessionCreated(object sender, OperationCompletedEventArgs e)
        {
            NetworkSession networkSession = NetworkSession.EndCreate(e.AsyncResult);
            networkSession.AllowHostMigration = true;
            networkSession.AllowJoinInProgress = false;
            ScreenManager.AddScreen(new LobbyScreen(networkSession));
        }

        private void SessionJoined(object sender, OperationCompletedEventArgs e)
        {
            ScreenManager.AddScreen(new LobbyScreen(NetworkSession.EndJoin(e.AsyncResult)));
        }
    }
}
