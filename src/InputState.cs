/*
 * Tracks keyboard and gamepad state for four player slots and turns it into edge-triggered game
 * actions. Update must be called once per frame: it copies each slot's current state into the
 * last-state arrays, reads fresh state, and takes the cursor player from
 * WorldRules.currentActivePlayer. The menu and quiz properties accept a new press from any slot.
 * The cursor, select, ready and ship properties read only currentPlayer's devices. Left-stick
 * cursor moves are found separately by sorting the stick into a 3x3 grid and remembering the last
 * cell seen for each slot.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
#endregion

namespace BrareTro
{
    /// <summary>
    /// Helper for reading input from keyboard and gamepad. This class tracks both
    /// the current and previous state of both input devices, and implements query
    /// properties for high level input actions such as "move up through the menu"
    /// or "pause the game".
    /// </summary>
    public class InputState
    {
        #region Fields
        // Store the current keyboard state here. We also keep the last state collected so we can test for button down / button press
        //transitions
        public const int MaxInputs = 4;

        /// <summary>
        /// Refreshed from WorldRules.currentActivePlayer on every Update, so the per-player
        /// properties follow whichever slot that value named at the last Update.
        /// </summary>
        public PlayerIndex currentPlayer; // this is used so that all players have the same boolean status for every key versus first player then second then third etc

        public readonly KeyboardState[] CurrentKeyboardStates;
        public readonly GamePadState[] CurrentGamePadStates;

        /// <summary>
        /// Update fills these from the previous current state. On the first Update they still hold
        /// default states with everything up, so any key or button already held counts as a new
        /// press on that frame.
        /// </summary>
        public readonly KeyboardState[] LastKeyboardStates;
        public readonly GamePadState[] LastGamePadStates;

        /// <summary>
        /// Cells run 1 to 9 across a 3x3 grid, rows top to bottom, so 5 is the centre and 2, 4, 6
        /// and 8 are up, left, right and down.
        /// </summary>
        public int[] LeftStickValue=new int[]{5,5,5,5};//start at center
        /// <summary>
        /// The last cell recorded for each slot by NewLeftStickDirection. It changes only when a
        /// query sees the requested direction or the centre, which is why a held stick reports its
        /// direction just once.
        /// </summary>
        public int[] OldLeftStickValue = new int[] { 5, 5, 5, 5 };//start at center

        #endregion


        #region Initialization

        public InputState()
        {
            CurrentKeyboardStates = new KeyboardState[MaxInputs];
            CurrentGamePadStates = new GamePadState[MaxInputs];
            LastKeyboardStates = new KeyboardState[MaxInputs];
            LastGamePadStates = new GamePadState[MaxInputs];
            
        }

        #endregion

        #region Public Properties

        public bool MenuUp
        {
            get
            {
                    // The no-index overloads loop over all four slots, so any player can move the
                    // menu. The stick check here uses the pad's own thumbstick-up button rather
                    // than NewLeftStickDirection.
                    return IsNewKeyPress(Keys.Up) || // Note - this uses the overloaded version of IsNewKeyPress that doesnt need a player index
                        IsNewButtonPress(Buttons.DPadUp) || IsNewButtonPress(Buttons.LeftThumbstickUp);
            }
        }


        public bool MenuDown
        {
            get
            {
                    return IsNewKeyPress(Keys.Down)
                         || // Note - this uses the overloaded version of IsNewKeyPress that doesnt need a player index
                        IsNewButtonPress(Buttons.DPadDown)
                        || IsNewButtonPress(Buttons.LeftThumbstickDown);
            }
        }


        public bool MenuSelect
        {
            get
            {
                    return IsNewKeyPress(Keys.Space)
                        || IsNewKeyPress(Keys.Enter)
                         || IsNewButtonPress(Buttons.A)
                         || IsNewButtonPress(Buttons.BigButton)
                        || IsNewButtonPress(Buttons.Start);
            }
        }


        public bool MenuCancel
        {
            get
            {
                    return IsNewKeyPress(Keys.Escape) || IsNewButtonPress(Buttons.B) || IsNewButtonPress(Buttons.Back);
            }
        }


        /// <summary>
        /// Escape and Back also count for MenuCancel, and Start for MenuSelect, so one press can
        /// satisfy a pause check and a menu check on the same frame.
        /// </summary>
        public bool PauseGame
        {
            get
            {
                    return IsNewKeyPress(Keys.Escape)
                        || IsNewButtonPress(Buttons.Back)
                        || IsNewButtonPress(Buttons.Start);
            }
        }


        public bool Question
        {
            get
            {

                if (IsNewKeyPress(Keys.OemQuestion) || IsNewButtonPress(Buttons.Y))
                {
                        return true;
                }
                else
                    return false;
            }
        }


        public bool ShowAnswer
        {
            get
            {

                if (IsNewKeyPress(Keys.S) || IsNewButtonPress(Buttons.RightShoulder))
                {
                        return true;
                }
                else
                    return false;

            }
        }


        public bool ShowMethod
        {
            get
            {
                if (IsNewKeyPress(Keys.M) || IsNewButtonPress(Buttons.LeftShoulder))
                {
                        return true;
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// Because || short-circuits, the stick check runs only when neither the key nor the D-pad
        /// fired, so OldLeftStickValue is not updated on those frames.
        /// </summary>
        public bool CursorUp
        {
            get
            {
                    return IsNewKeyPress(Keys.Up, currentPlayer) || IsNewButtonPress(Buttons.DPadUp, currentPlayer) || NewLeftStickDirection(currentPlayer, "Up");
            }
        }

        public bool CursorDown
        {
            get
            {
                    return IsNewKeyPress(Keys.Down, currentPlayer) || IsNewButtonPress(Buttons.DPadDown, currentPlayer) || NewLeftStickDirection(currentPlayer, "Down");

            }
        }

        public bool CursorLeft
        {
            get
            {
                    return IsNewKeyPress(Keys.Left, currentPlayer) || IsNewButtonPress(Buttons.DPadLeft, currentPlayer) || NewLeftStickDirection(currentPlayer, "Left");
            }
        }

        public bool CursorRight
        {
            get
            {
                    return IsNewKeyPress(Keys.Right, currentPlayer) || IsNewButtonPress(Buttons.DPadRight, currentPlayer) || NewLeftStickDirection(currentPlayer, "Right");
            }
        }

        public bool SelectPressed
        {
            get
            {
                    return IsNewKeyPress(Keys.Space, currentPlayer) || IsNewKeyPress(Keys.A, currentPlayer) || IsNewButtonPress(Buttons.A, currentPlayer) || IsNewButtonPress(Buttons.BigButton, currentPlayer);
            }
        }

        public bool MarkReady
        {
            get
            {
                return IsNewKeyPress(Keys.X, currentPlayer) || IsNewButtonPress(Buttons.X, currentPlayer);
            }
        }

        /// <summary>
        /// Shares Keys.Up with CursorUp, and ShipColorChangeDown shares Keys.Down with CursorDown,
        /// so a caller that checks both on one frame sees both true for a single key press.
        /// </summary>
        public bool ShipColorChangeUp
        {
            
            get
            {
               
                return IsNewKeyPress(Keys.Up, currentPlayer) || IsNewButtonPress(Buttons.RightShoulder, currentPlayer);
            }
        }
        public bool ShipColorChangeDown
        {
            get
            {
                
                return IsNewKeyPress(Keys.Down,currentPlayer) || IsNewButtonPress(Buttons.LeftShoulder, currentPlayer);
            }
        }
        public bool ShipModelChangeUp
        {
            get
            {
            
                return IsNewKeyPress(Keys.Right,currentPlayer);
            }
        }
        public bool ShipModelChangeDown
        {
            get
            {
                
                return IsNewKeyPress(Keys.Left, currentPlayer);
            }
        }

        #endregion

        #region Public Methods


        /// <summary>
        /// Reads the latest state of the keyboard and gamepad.
        /// </summary>
        public void Update()
        {
            // The cast expects currentActivePlayer to hold 0 to 3, since the result is later used
            // to index the four-entry state arrays.
            currentPlayer=(PlayerIndex)WorldRules.currentActivePlayer;
            for (int p = 0; p < MaxInputs; p++)
            {
                // Copying before reading is what makes the Last arrays hold the previous frame.
                // With the steps reversed, Last would equal Current and no press would ever count
                // as new.
                LastKeyboardStates[p] = CurrentKeyboardStates[p];
                LastGamePadStates[p] = CurrentGamePadStates[p];
                CurrentKeyboardStates[p] = Keyboard.GetState((PlayerIndex)p);
                CurrentGamePadStates[p] = GamePad.GetState((PlayerIndex)p);
               
            }
        }

        /// <summary>
        /// Returns true as soon as any slot, checked from One to Four, shows the key newly down.
        /// </summary>
        public bool IsNewKeyPress(Keys key)
        {
            for (int p = 0; p < MaxInputs; p++)
            {
                if (IsNewKeyPress(key, (PlayerIndex)p))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// A press counts as new only on the frame where the key is down now and was up at the
        /// previous Update, so a held key gives true for exactly one frame.
        /// </summary>
        public bool IsNewKeyPress(Keys key, PlayerIndex playerIndex)
        {
            return (CurrentKeyboardStates[(int)playerIndex].IsKeyDown(key) &&
                     LastKeyboardStates[(int)playerIndex].IsKeyUp(key));
        }

        public bool IsNewButtonPress(Buttons button)
        {

            for (int p = 0; p < MaxInputs; p++)
            {
                if (IsNewButtonPress(button, (PlayerIndex)p))
                    return true;
            }
            return false;
        }


        public bool IsNewButtonPress(Buttons button, PlayerIndex playerIndex)
        {
            return (CurrentGamePadStates[(int)playerIndex].IsButtonDown(button) &&
                     LastGamePadStates[(int)playerIndex].IsButtonUp(button));
        }


        /// <summary>
        /// Level-triggered, unlike IsNewButtonPress: this is true on every frame the button is
        /// held.
        /// </summary>
        public bool IsButtonPress(Buttons button, PlayerIndex playerIndex)
        {
            return CurrentGamePadStates[(int)playerIndex].IsButtonDown(button);

        }

        public Vector2 LeftStickPos(PlayerIndex playerIndex)
        {
            Vector2 thumbstickLeft = CurrentGamePadStates[(int)playerIndex].ThumbSticks.Left;

            return thumbstickLeft;
        }

        /// <summary>
        /// Detects a change per query, not per frame. True needs the current cell to be the
        /// requested direction and to differ from the stored cell, which is then updated. A centred
        /// stick stores 5 but returns false, which re-arms the next push. Diagonal cells 1, 3, 7
        /// and 9 match no name and leave the stored cell alone.
        /// </summary>
        public bool NewLeftStickDirection(PlayerIndex playerIndex,string direction )
        {
            Vector2 thumbstickLeft = LeftStickPos(playerIndex);

            // Each axis maps to 1 to 3 with ceil((v + 1.05) * 1.45), with Y negated so that up is
            // row 1. Example: X = 0, Y = 1 gives 2 + (1 - 1) * 3 = 2, Up. X = 1, Y = 0 gives 3 +
            // (2 - 1) * 3 = 6, Right. An axis counts as centred roughly between -0.36 and 0.33.
            LeftStickValue[(int)playerIndex] = (int)Math.Ceiling((thumbstickLeft.X + 1.05f) * 1.45f) + ((int)Math.Ceiling(((thumbstickLeft.Y * -1f) + 1.05f) * 1.45f) - 1) * 3;
          
            string dir="";
            if(LeftStickValue[(int)playerIndex]==4)
                dir="Left";
            if(LeftStickValue[(int)playerIndex]==6)
                dir="Right";
            if(LeftStickValue[(int)playerIndex]==2)
                dir="Up";
            if(LeftStickValue[(int)playerIndex]==8)
                dir="Down";
            if (LeftStickValue[(int)playerIndex] == 5)
                dir = "Idle";


            // Only the requested direction or the centre may update the stored cell. So asking for
            // Left while the stick points Up leaves the Up move pending for a later CursorUp
            // query.
            if (dir == direction || dir == "Idle")
            {
                if (LeftStickValue[(int)playerIndex] != OldLeftStickValue[(int)playerIndex])
                {
                    OldLeftStickValue[(int)playerIndex] = LeftStickValue[(int)playerIndex];
                    if (dir != "Idle")
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
            else
                return false;
        }
        // have used options below so player who pressed can progress game along
        public bool IsMenuSelect(PlayerIndex playerIndex)
        {
            // The same inputs as MenuSelect except BigButton, checked only on the given slot.
            return IsNewKeyPress(Keys.Space, playerIndex) || IsNewKeyPress(Keys.Enter, playerIndex) ||
                 IsNewButtonPress(Buttons.A, playerIndex) || IsNewButtonPress(Buttons.Start, playerIndex);
        }


        public bool IsMenuCancel(PlayerIndex playerIndex)
        {
            return IsNewKeyPress(Keys.Escape, playerIndex) || IsNewButtonPress(Buttons.B, playerIndex) || IsNewButtonPress(Buttons.Back, playerIndex);
        }

        /// <summary>
        /// The letter keys use the any-slot overload, so Q, W, E or R on any keyboard joins slots
        /// One to Four; X counts only on the slot's own pad. Example: W pressed on slot Three's
        /// keyboard returns true for PlayerIndex.Two.
        /// </summary>
        public bool JoinGame(PlayerIndex playerIndex)
        {
            if ((IsNewKeyPress(Keys.Q) && playerIndex == PlayerIndex.One) ||
                (IsNewKeyPress(Keys.W) && playerIndex == PlayerIndex.Two) ||
                (IsNewKeyPress(Keys.E) && playerIndex == PlayerIndex.Three) ||
                (IsNewKeyPress(Keys.R) && playerIndex == PlayerIndex.Four) ||
                IsNewButtonPress(Buttons.X, playerIndex))
                return true;

            else
                return false;

        }

        public bool LocalReady(PlayerIndex playerIndex)
        {
            return (IsNewKeyPress(Keys.Y, playerIndex) || IsNewButtonPress(Buttons.Y, playerIndex));
        }
        #endregion
    }
}
