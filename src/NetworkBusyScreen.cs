using System;
using Microsoft.Xna.Framework;

namespace BrareTro
{
    /// <summary>
    /// A message box that shows its message while a network operation runs and cannot be
    /// dismissed. Once the operation has completed it raises OperationCompleted with it and
    /// closes.
    /// </summary>
    public class NetworkBusyScreen : MessageBoxScreen
    {
        private readonly IAsyncResult asyncResult;
        private bool completed;

        public event EventHandler<OperationCompletedEventArgs> OperationCompleted;

        public NetworkBusyScreen(string message, IAsyncResult asyncResult)
            : base(message, false)
        {
            this.asyncResult = asyncResult;
        }

        public override void HandleInput(InputState input)
        {
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            if (!completed && asyncResult != null && asyncResult.IsCompleted)
            {
                completed = true;
                if (OperationCompleted != null)
                {
                    OperationCompleted(this, new OperationCompletedEventArgs(asyncResult));
                }
                ExitScreen();
            }
        }
    }
}
