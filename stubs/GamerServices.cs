/*
 * Stand-in for the Xbox LIVE gamer services (Microsoft.Xna.Framework.GamerServices), which have no
 * counterpart on this machine. The purchase check always answers trial (unpaid), no gamer is ever
 * signed in, the guide is never shown and the storage device selector completes at once with this
 * machine's storage device. Avatars hold their values; the renderer draws nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using Microsoft.Xna.Framework.Storage;

namespace Microsoft.Xna.Framework.GamerServices
{
    /// <summary>
    /// The system guide. Only the members the game calls are here.
    /// </summary>
    public static class Guide
    {
        // Nothing in the game changes this: without a store there is no purchase, so the game
        // always runs as the trial.
        private static bool isTrialMode = true;

        public static bool IsTrialMode
        {
            get { return isTrialMode; }
        }

        /// <summary>
        /// No guide overlay exists here, so it is never visible.
        /// </summary>
        public static bool IsVisible
        {
            get { return false; }
        }

        /// <summary>
        /// There is one storage device on this machine, so the selector picks it at once: the
        /// result is complete on return and the callback has already run.
        /// </summary>
        public static IAsyncResult BeginShowStorageDeviceSelector(PlayerIndex player, AsyncCallback callback, object state)
        {
            return CompletedAsyncResult.Complete(new StorageDevice(), callback, state);
        }

        public static StorageDevice EndShowStorageDeviceSelector(IAsyncResult result)
        {
            return (StorageDevice)((CompletedAsyncResult)result).Value;
        }
    }

    /// <summary>
    /// An operation that finished before its Begin call returned, holding what End hands back.
    /// </summary>
    internal class CompletedAsyncResult : IAsyncResult
    {
        private readonly ManualResetEvent waitHandle = new ManualResetEvent(true);

        public object Value { get; private set; }
        public object AsyncState { get; private set; }
        public WaitHandle AsyncWaitHandle { get { return waitHandle; } }
        public bool CompletedSynchronously { get { return true; } }
        public bool IsCompleted { get { return true; } }

        public static IAsyncResult Complete(object value, AsyncCallback callback, object state)
        {
            CompletedAsyncResult result = new CompletedAsyncResult();
            result.Value = value;
            result.AsyncState = state;
            if (callback != null)
            {
                callback(result);
            }
            return result;
        }
    }

    public class Gamer
    {
        private static readonly SignedInGamerCollection signedInGamers = new SignedInGamerCollection();

        /// <summary>
        /// Nobody signs in on this machine, so the collection stays empty.
        /// </summary>
        public static SignedInGamerCollection SignedInGamers
        {
            get { return signedInGamers; }
        }

        public string Gamertag { get; protected set; }
    }

    public class SignedInGamer : Gamer
    {
        public AvatarDescription Avatar { get; private set; }
        public bool IsSignedInToLive { get; private set; }
    }

    public class SignedInGamerCollection : IEnumerable<SignedInGamer>
    {
        private readonly List<SignedInGamer> gamers = new List<SignedInGamer>();

        public int Count
        {
            get { return gamers.Count; }
        }

        /// <summary>
        /// The gamer signed in on that controller, or null.
        /// </summary>
        public SignedInGamer this[PlayerIndex index]
        {
            get { return (int)index < gamers.Count ? gamers[(int)index] : null; }
        }

        public IEnumerator<SignedInGamer> GetEnumerator()
        {
            return gamers.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class GamerPrivilegeException : Exception
    {
    }

    /// <summary>
    /// The look of an avatar, held as the bytes the LIVE service would describe it with.
    /// </summary>
    public class AvatarDescription
    {
        private static readonly Random random = new Random();
        private readonly byte[] description;

        private AvatarDescription(byte[] description)
        {
            this.description = description;
        }

        public static AvatarDescription CreateRandom()
        {
            byte[] description = new byte[1021];
            lock (random)
            {
                random.NextBytes(description);
            }
            return new AvatarDescription(description);
        }

        public bool IsValid
        {
            get { return description != null && description.Length > 0; }
        }
    }

    /// <summary>
    /// A facial expression; it is only passed from an animation to the renderer.
    /// </summary>
    public struct AvatarExpression
    {
    }

    public enum AvatarAnimationPreset
    {
        Stand0, Stand1, Stand2, Stand3, Stand4, Stand5, Stand6, Stand7,
        Clap, Wave, Celebrate,
        FemaleAngry, FemaleConfused, FemaleCry, FemaleIdleCheckNails, FemaleIdleFixShoe,
        FemaleIdleLookAround, FemaleIdleShiftWeight, FemaleLaugh, FemaleShocked, FemaleYawn,
        MaleAngry, MaleConfused, MaleCry, MaleIdleCheckHand, MaleIdleLookAround,
        MaleIdleShiftWeight, MaleIdleStretch, MaleLaugh, MaleSurprised, MaleYawn
    }

    /// <summary>
    /// One preset animation and how far it has played. The bones stay at rest, since there is
    /// no avatar model to move.
    /// </summary>
    public class AvatarAnimation
    {
        private const int BoneCount = 71;
        private readonly Matrix[] bones = new Matrix[BoneCount];

        public AvatarAnimation(AvatarAnimationPreset preset)
        {
            for (int i = 0; i < BoneCount; i++)
            {
                bones[i] = Matrix.Identity;
            }
            BoneTransforms = new ReadOnlyCollection<Matrix>(bones);
        }

        public ReadOnlyCollection<Matrix> BoneTransforms { get; private set; }
        public AvatarExpression Expression { get { return new AvatarExpression(); } }

        public void Update(TimeSpan elapsedAnimationTime, bool loop)
        {
        }
    }

    /// <summary>
    /// Plain stand-in for the avatar renderer: it keeps its camera and draws nothing.
    /// </summary>
    public class AvatarRenderer
    {
        public AvatarRenderer(AvatarDescription description)
        {
        }

        public bool IsLoaded { get { return true; } }
        public Matrix View { get; set; }
        public Matrix Projection { get; set; }

        public void Draw(IList<Matrix> bones, AvatarExpression expression)
        {
        }
    }
}
