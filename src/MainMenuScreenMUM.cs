/*
 * Runs the title menu. Each frame, Update derives a sign-in state from the signed-in gamers, and
 * the State setter rebuilds the seven menu entries when that state changes. OnSelectEntry maps the
 * chosen entry's index to a handler that pushes another screen, starts a local game or asks to
 * exit. PlayLocal resets the shared WorldRules values for a new game. The network helpers all
 * follow one pattern: an asynchronous Begin call, a NetworkBusyScreen that waits on the result and
 * raises OperationCompleted, and a handler that calls the matching End method and opens a
 * LobbyScreen. Failures are shown in message boxes.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Input;

namespace BrareTro
{
    /// <summary>
    /// The main menu screen is the first menu shown to the players.
    /// It lets them start a local game or open the other menu screens.
    /// </summary>
    public class MainMenuScreenMUM : MenuScreen
    {
        #region Fields

        /// <summary>
        /// Update only ever assigns SignedOut, SignedInLocal or SignedInLive; Empty is only the
        /// field's default value.
        /// </summary>
        enum MainMenuState { Empty, SignedOut, SignedInLocal, SignedInLive }
        /// <summary>
        /// Created on the first Update from ScreenManager.Game and then kept for the life of this
        /// screen.
        /// </summary>
        public GameBoard board;
        private GameTime gameTime;

        /// <summary>
        /// Starts as Empty, which Update never assigns, so the first Update always runs the setter
        /// and fills the menu.
        /// </summary>
        private MainMenuState state;
        private MainMenuState State
        {
            get { return state; }
            set
            {
                // The list is rebuilt only when the state really changes, so it is not cleared and
                // refilled on every frame.
                if (state != value)
                {
                    state = value;

                    // Skipped while the inherited entry list does not exist yet; the state still
                    // changes, so a later assignment of the same state will not rebuild the list.
                    if (MenuEntries != null)
                    {
                        // Now, we have different menu entries so we need to re-add those.
                        MenuEntries.Clear();

                        // Every state gets these same seven entries, so a change in sign-in status
                        // rebuilds an identical list. Their order must match the case indices in
                        // OnSelectEntry.
                        MenuEntries.Add("PLAY NOW");
                        MenuEntries.Add("Options");
                        MenuEntries.Add("How To Play");
                        MenuEntries.Add("Credits");
                        MenuEntries.Add("Tilesets");
                        MenuEntries.Add("High Scores");
                        MenuEntries.Add("Exit");
                    }
                 }
            }
        }
        #endregion

        #region Initialization


        /// <summary>
        /// Constructor.
        /// </summary>
        public MainMenuScreenMUM()

        {
            // start transitioning our menu on
            TransitionOnTime = TimeSpan.FromSeconds(1.0);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
         }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                       bool coveredByOtherScreen)
        {
            // Reset on every frame before the base update, so the inherited offset is always 50
            // while this screen runs.
            menuYOffset = 50;

            // The notice appears at most once per run, because the shared flag is set as soon as
            // the screen is added.
            if (!WorldRules.trialNoticeShown && Guide.IsTrialMode)
            {
                ScreenManager.AddScreen(new TrialNoticeMUM());
                WorldRules.trialNoticeShown = true;
            }

            // Only the uncovered menu claims the title background, so a screen on top can pick its
            // own.
            if (!coveredByOtherScreen)
                BackgroundScreen.currentBGScreen = BackgroundScreen.BGScreen.title;

            if (board == null)
            {
                board = new GameBoard(ScreenManager.Game);
            }

            // If the user is signed in, see if any of the signed in players are
            // signed in to LIVE.
            bool isSignedInToLive = false;
            // A single gamer on LIVE is enough. For example, two local profiles where one is on
            // LIVE give SignedInLive, while no profiles at all give SignedOut.
            if (Gamer.SignedInGamers.Count > 0)
            {
                foreach (SignedInGamer gamer in Gamer.SignedInGamers)
                {
                    if (gamer.IsSignedInToLive)
                    {
                        isSignedInToLive = true;
                        break;
                    }
                }

                State = isSignedInToLive ? MainMenuState.SignedInLive :
                                           MainMenuState.SignedInLocal;
            }
            else
            {
                State = MainMenuState.SignedOut;
            }
            // Runs after State is updated, so base input handling sees the current entry list.
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
        }

        #endregion

        #region Handle Input

        /// <summary>
        /// Event handler for when a menu entry is selected.
        /// </summary>
        protected override void OnSelectEntry(int entryIndex)
        {
            // Indices follow the order of the entries added in the State setter; an index with no
            // case does nothing.
            switch (entryIndex)
            {
                case 0:
                {
                    PlayLocal();
                    break;
                }
                case 1:
                {
                    OptionsMenuEntrySelected();
                    break;
                }
                case 2:
                {
                    HowToPlayMenuEntrySelected();
                    break;
                }
                case 3:
                {
                    CreditsMenuEntrySelected();
                    break;
                }
                case 4:
                {
                    TilesetsMenuEntrySelected();
                    break;
                }
                case 5:
                {
                   
                        HighScoresMenuEntrySelected();
                    
                    break;
                }
                // The Exit entry uses the same confirmation as the Back button.
                case 6:
                {
                    OnCancel();
                    break;
                }
            }
        }
        /// <summary>
        /// Instead of closing the menu, Back asks for confirmation. Only Accepted is handled, so
        /// declining the box leaves the game running.
        /// </summary>
        protected override void OnCancel()
        {
            MessageBoxScreen confirmExitMessageBox =
                new MessageBoxScreen("Exit CallaTo?");

            confirmExitMessageBox.Accepted += ExitMessageBoxAccepted;

            ScreenManager.AddScreen(confirmExitMessageBox);
        }
        #endregion

        #region Handle Input Methods

        /// <summary>
        /// Starts local gameplay.
        /// </summary>
        protected void PlayLocal()
        {
            // These shared flags, together with the per-player values below, are what a new local
            // game starts from.
            WorldRules.gameStarted = false;
            WorldRules.allowNewPlayers = true;

            WorldRules.gameActive = true;
            // The menu leaves the screen stack before gameplay is added, so it is not underneath
            // the game.
            ScreenManager.RemoveScreen(this);

            // The round counter is refilled from the configured number of rounds.
            WorldRules.remainingRounds = WorldRules.rounds;
            ScreenManager.AddScreen(new LocalGameplayScreenMUM());

            // These resets run after the gameplay screen has been created and added, so anything
            // that screen reads while being constructed or added still sees the previous game's
            // values.
            WorldRules.questionNumber = 0;
            // Each slot starts inactive and not ready, with 9 lives and zeroed scores, so every
            // player has to join again, which allowNewPlayers permits.
            for (int i = 0; i < WorldRules.MAX_PLAYERS; i++)
            {
                WorldRules.hangmanLife[i] = 9;
                WorldRules.playerScore[i] = 0;
                WorldRules.playerTotalMarks[i] = 0;
                WorldRules.playerTotalScore[i] = 0;
                WorldRules.activePlayer[i] = false;
                WorldRules.alivePlayer[i] = true;
                WorldRules.readyPlayer[i] = false;
            }
        }


        /// <summary>
        /// Event handler for when the user selects ok on the "are you sure
        /// you want to exit" message box.
        /// </summary>
        void ExitMessageBoxAccepted(object sender, EventArgs e)
        {
            ScreenManager.Game.Exit();
        }


        /// <summary>
        /// Event handler for when the Credits menu entry is selected.
        /// </summary>
        void CreditsMenuEntrySelected()
        {
            ScreenManager.AddScreen(new CreditsScreen());
         }

        /// <summary>
        /// Event handler for when the Tilesets menu entry is selected.
        /// </summary>
        void TilesetsMenuEntrySelected()
        {
            ScreenManager.AddScreen(new TilesetsScreen());
        }

        /// <summary>
        /// Event handler for when the How To Play menu entry is selected.
        /// </summary>
        void HowToPlayMenuEntrySelected()
        {
            ScreenManager.AddScreen(new HowToPlayMenuScreenMUM());
         }

        /// <summary>
        /// Opens the topics menu, unless the game runs in trial mode.
        /// </summary>
        void TopicsMenuEntrySelected()
        {
            // In trial mode nothing opens and no message is shown.
            if (!Guide.IsTrialMode)
            {
                ScreenManager.AddScreen(new TopicsMenuScreen());
            }
        }

        /// <summary>
        /// Event handler for when the High Scores menu entry is selected.
        /// </summary>
        void HighScoresMenuEntrySelected()
        {
            ScreenManager.AddScreen(new HighScoreScreenMUM("", -1));
        }

        void OptionsMenuEntrySelected()
        {
            ScreenManager.AddScreen(new OptionsMenuScreenMUM());
        }

        void NetworkPlayEntrySelected()
        {
            ScreenManager.AddScreen(new NetworkPlayMenuScreen());
        }

        /// <summary>
        /// Quick match searches for PlayerMatch sessions with one local gamer.
        /// QuickMatchSearchCompleted then joins the first session found, and
        /// QuickMatchSessionJoined opens the lobby.
        /// </summary>
        private void QuickMatchSession()
        {
            // Only exceptions that BeginFind throws right away are caught here; the search's own
            // outcome arrives later in the completion handler.
            try
            {
                // Search for all available sessions:
                IAsyncResult result = NetworkSession.BeginFind(NetworkSessionType.PlayerMatch, 1, null, null, null);

                // Now show the NetworkBusyScreen while the search is ongoing
                NetworkBusyScreen networkBusyScreen = new NetworkBusyScreen("Searching for a session...", result);

                // Add an event handler for after the search is complete.
                networkBusyScreen.OperationCompleted += QuickMatchSearchCompleted;
                this.ScreenManager.AddScreen(networkBusyScreen);
            }
            catch (NetworkException netException)
            {
                MessageBoxScreen messageBoxScreen = new MessageBoxScreen("Failed searching for the session.");
                // Both ways of closing the box go to the empty handler, so dismissing it triggers
                // nothing more.
                messageBoxScreen.Accepted += FailedMessageBox;
                messageBoxScreen.Cancelled += FailedMessageBox;
                this.ScreenManager.AddScreen(messageBoxScreen);
                System.Console.WriteLine("Failed to search for session:  " + netException.Message);
            }
            catch (GamerPrivilegeException privilegeException)
            {
                MessageBoxScreen messageBoxScreen = new MessageBoxScreen("You do not have permission to search for a session.");
                messageBoxScreen.Accepted += FailedMessageBox;
                messageBoxScreen.Cancelled += FailedMessageBox;
                this.ScreenManager.AddScreen(messageBoxScreen);
                System.Console.WriteLine("Insufficient privilege to search for session:  " + privilegeException.Message);
            }
        }

        private void CreateSession(NetworkSessionType sessionType)
        {
            try
            {
                // One local gamer and at most four gamers in total, which matches the four player
                // slots.
                IAsyncResult result = NetworkSession.BeginCreate(sessionType, 1, 4, null, null);
                NetworkBusyScreen networkBusyScreen = new NetworkBusyScreen("Creating a session...", result);
                networkBusyScreen.OperationCompleted += SessionCreated;
                this.ScreenManager.AddScreen(networkBusyScreen);
            }
            catch (NetworkException netException)
            {
                MessageBoxScreen messageBoxScreen = new MessageBoxScreen("Failed creating the session.");
                messageBoxScreen.Accepted += FailedMessageBox;
                messageBoxScreen.Cancelled += FailedMessageBox;
                this.ScreenManager.AddScreen(messageBoxScreen);
                System.Console.WriteLine("Failed to create session:  " + netException.Message);
            }
            catch (GamerPrivilegeException privilegeException)
            {
                MessageBoxScreen messageBoxScreen = new MessageBoxScreen("You do not have permission to create a session.");
                messageBoxScreen.Accepted += FailedMessageBox;
                messageBoxScreen.Cancelled += FailedMessageBox;
                this.ScreenManager.AddScreen(messageBoxScreen);
                System.Console.WriteLine("Insufficient privilege to create session:  " + privilegeException.Message);
            }
        }
        /// <summary>
        /// Shows the search results screen and fills it when the search completes, through its
        /// SessionsFound handler.
        /// </summary>
        private void FindSession(NetworkSessionType sessionType)
        {
            // First add the lobby screen, so it appears behind the networkBusyScreen.
            SearchResultsScreen lobbyScreen = new SearchResultsScreen(sessionType);
            // The ScreenManager is assigned before the screen is added.
            lobbyScreen.ScreenManager = this.ScreenManager;
            this.ScreenManager.AddScreen(lobbyScreen);
            // If BeginFind throws, the results screen added above stays on the stack beneath the
            // error message.
            try
            {
                // Search for all available sessions:
                IAsyncResult result = NetworkSession.BeginFind(sessionType, 1, null, null, null);

                // Now show the NetworkBusyScreen while the search is ongoing.
                NetworkBusyScreen networkBusyScreen = new NetworkBusyScreen("Searching for a session...", result);

                // Add an event handler for after the search is complete, so we can process the result
                networkBusyScreen.OperationCompleted += lobbyScreen.SessionsFound;
                this.ScreenManager.AddScreen(networkBusyScreen);
            }
            catch (NetworkException netException)
            {
                MessageBoxScreen messageBoxScreen = new MessageBoxScreen("Failed searching for the session.");
                messageBoxScreen.Accepted += FailedMessageBox;
                messageBoxScreen.Cancelled += FailedMessageBox;
                this.ScreenManager.AddScreen(messageBoxScreen);
                System.Console.WriteLine("Failed to search for session:  " + netException.Message);
            }
            catch (GamerPrivilegeException privilegeException)
            {
                MessageBoxScreen messageBoxScreen = new MessageBoxScreen("You do not have permission to search for a session.");
                messageBoxScreen.Accepted += FailedMessageBox;
                messageBoxScreen.Cancelled += FailedMessageBox;
                this.ScreenManager.AddScreen(messageBoxScreen);
                System.Console.WriteLine("Insufficient privilege to search for session:  " + privilegeException.Message);
            }
        }

        private void QuickMatchSearchCompleted(object sender, OperationCompletedEventArgs e)
        {
            // End the search
            AvailableNetworkSessionCollection availableSessions = NetworkSession.EndFind(e.AsyncResult);

            // A null result and an empty collection are handled alike, with a "no matches"
            // message.
            if (availableSessions != null && availableSessions.Count > 0)
            {
                try
                {
                    // Always joins the first session in the collection; any others are ignored.
                    IAsyncResult result = NetworkSession.BeginJoin(availableSessions[0], null, null);
                    NetworkBusyScreen networkBusyScreen = new NetworkBusyScreen("Joining the session...", result);
                    networkBusyScreen.OperationCompleted += QuickMatchSessionJoined;
                    this.ScreenManager.AddScreen(networkBusyScreen);
                }
                catch (NetworkException netException)
                {
                    MessageBoxScreen messageBoxScreen = new MessageBoxScreen("Failed joining the session.");
                    messageBoxScreen.Accepted += FailedMessageBox;
                    messageBoxScreen.Cancelled += FailedMessageBox;
                    this.ScreenManager.AddScreen(messageBoxScreen);
                    System.Console.WriteLine("Failed to join session:  " + netException.Message);
                }
                catch (GamerPrivilegeException privilegeException)
                {
                    MessageBoxScreen messageBoxScreen = new MessageBoxScreen("You do not have permission to join a session.");
                    messageBoxScreen.Accepted += FailedMessageBox;
                    messageBoxScreen.Cancelled += FailedMessageBox;
                    this.ScreenManager.AddScreen(messageBoxScreen);
                    System.Console.WriteLine("Insufficient privilege to join session:  " + privilegeException.Message);
                }
            }
            else
            {
                // Nothing found, tell the user.
                MessageBoxScreen messageBoxScreen = new MessageBoxScreen("No matches were found.");
                messageBoxScreen.Accepted += FailedMessageBox;
                messageBoxScreen.Cancelled += FailedMessageBox;
                this.ScreenManager.AddScreen(messageBoxScreen);
            }
        }

        private void SessionCreated(object sender, OperationCompletedEventArgs e)
        {
            // If EndCreate throws, this stays null and the check below skips the lobby.
            NetworkSession networkSession = null;
            try
            {
                networkSession = NetworkSession.EndCreate(e.AsyncResult);
            }
            catch (NetworkException netException)
            {
                MessageBoxScreen messageBoxScreen = new MessageBoxScreen("Failed creating the session.");
                messageBoxScreen.Accepted += FailedMessageBox;
                messageBoxScreen.Cancelled += FailedMessageBox;
                this.ScreenManager.AddScreen(messageBoxScreen);
                System.Console.WriteLine("Failed to create session:  " + netException.Message);
            }
            catch (GamerPrivilegeException privilegeException)
            {
                MessageBoxScreen messageBoxScreen = new MessageBoxScreen("You do not have permission to create a session.");
                messageBoxScreen.Accepted += FailedMessageBox;
                messageBoxScreen.Cancelled += FailedMessageBox;
                this.ScreenManager.AddScreen(messageBoxScreen);
                System.Console.WriteLine("Insufficient privilege to create session:  " + privilegeException.Message);
            }
            if (networkSession != null)
            {
                // Hosting may pass to another machine if the host leaves. Joining in progress is
                // turned off, so players cannot enter a game that has already started.
                networkSession.AllowHostMigration = true;
                networkSession.AllowJoinInProgress = false;
                LoadLobbyScreen(networkSession);
            }
        }
        /// <summary>
        /// The joining side changes no session settings before opening the lobby.
        /// </summary>
        private void QuickMatchSessionJoined(object sender, OperationCompletedEventArgs e)
        {
            NetworkSession networkSession = null;
            try
            {
                networkSession = NetworkSession.EndJoin(e.AsyncResult);
            }
            catch (NetworkException netException)
            {
                MessageBoxScreen messageBoxScreen = new MessageBoxScreen("Failed joining the session.");
                messageBoxScreen.Accepted += FailedMessageBox;
                messageBoxScreen.Cancelled += FailedMessageBox;
                this.ScreenManager.AddScreen(messageBoxScreen);
                System.Console.WriteLine("Failed to join session:  " + netException.Message);
            }
            catch (GamerPrivilegeException privilegeException)
            {
                MessageBoxScreen messageBoxScreen = new MessageBoxScreen("You do not have permission to join a session.");
                messageBoxScreen.Accepted += FailedMessageBox;
                messageBoxScreen.Cancelled += FailedMessageBox;
                this.ScreenManager.AddScreen(messageBoxScreen);
                System.Console.WriteLine("Insufficient privilege to join session:  " + privilegeException.Message);
            }
            if (networkSession != null)
            {
                LoadLobbyScreen(networkSession);
            }
        }
        /// <summary>
        /// The lobby screen gets the session and this screen's ScreenManager before being added. A
        /// null session opens nothing.
        /// </summary>
        private void LoadLobbyScreen(NetworkSession networkSession)
        {
            if (networkSession != null)
            {
                LobbyScreen gameplayScreen = new LobbyScreen(networkSession);
                gameplayScreen.ScreenManager = this.ScreenManager;
                this.ScreenManager.AddScreen(gameplayScreen);

            }
        }
        /// <summary>
        /// Shared no-op handler for the error and "no matches" boxes.
        /// </summary>
        void FailedMessageBox(object sender, EventArgs e)
        {
        }

        #endregion


    }
}
