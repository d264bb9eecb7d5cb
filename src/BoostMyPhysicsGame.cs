/*
 * The game object. It sets up the audio before anything touches WorldRules (whose static fields
 * fetch cues), loads the tile fonts, and starts the screens: the background, the main menu and,
 * while WorldRules.splashScreen is set, the splash screen on top.
 */
using Microsoft.Xna.Framework;

namespace BrareTro
{
    public class BoostMyPhysicsGame : Game
    {
        /// <summary>
        /// The storage device every screen saves high scores and settings to.
        /// </summary>
        public static StorageDeviceManager deviceManager;

        GraphicsDeviceManager graphics;
        ScreenManager screenManager;

        public BoostMyPhysicsGame()
        {
            Content.RootDirectory = "Content";

            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;

            AudioManager.Initialize("Content/Audio/BrareTro.xgs", "Content/Audio/BrareTro.xwb", "Content/Audio/BrareTro.xsb");

            deviceManager = new StorageDeviceManager(this);
            Components.Add(deviceManager);

            screenManager = new ScreenManager(this);
            Components.Add(screenManager);

            screenManager.AddScreen(new BackgroundScreen());
            screenManager.AddScreen(new MainMenuScreenMUM());
            if (WorldRules.splashScreen)
            {
                screenManager.AddScreen(new SplashMenuScreen());
            }
        }

        protected override void LoadContent()
        {
            Font.LoadContent(Content);
            base.LoadContent();
        }

        protected override void Update(GameTime gameTime)
        {
            AudioManager.Update();
            Font.UpdateStatic(gameTime);
            base.Update(gameTime);
        }
    }
}
