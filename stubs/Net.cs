/*
 * Stand-in for Xbox LIVE network sessions (Microsoft.Xna.Framework.Net). There is no LIVE service
 * on this machine: a search finds no session, and a session created here holds only this
 * machine's signed-in gamers, of whom there are none. Every operation completes before its Begin
 * call returns.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.Xna.Framework.GamerServices;

namespace Microsoft.Xna.Framework.Net
{
    public enum NetworkSessionType
    {
        PlayerMatch
    }

    public class NetworkException : Exception
    {
    }

    public class AvailableNetworkSession
    {
        public string HostGamertag { get; internal set; }
    }

    public class AvailableNetworkSessionCollection : ReadOnlyCollection<AvailableNetworkSession>
    {
        internal AvailableNetworkSessionCollection(IList<AvailableNetworkSession> sessions) : base(sessions)
        {
        }
    }

    public class NetworkSession : IDisposable
    {
        private NetworkSession()
        {
            AllGamers = new ReadOnlyCollection<Gamer>(new List<Gamer>(Gamer.SignedInGamers));
        }

        public bool AllowHostMigration { get; set; }
        public bool AllowJoinInProgress { get; set; }
        public ReadOnlyCollection<Gamer> AllGamers { get; private set; }

        /// <summary>
        /// sessionType, maxLocalGamers and searchProperties are ignored here, whereas XNA uses them
        /// to narrow the LIVE search.
        /// </summary>
        public static IAsyncResult BeginFind(NetworkSessionType sessionType, int maxLocalGamers, object searchProperties, AsyncCallback callback, object asyncState)
        {
            return CompletedAsyncResult.Complete(new AvailableNetworkSessionCollection(new List<AvailableNetworkSession>()), callback, asyncState);
        }

        public static AvailableNetworkSessionCollection EndFind(IAsyncResult result)
        {
            return (AvailableNetworkSessionCollection)((CompletedAsyncResult)result).Value;
        }

        /// <summary>
        /// maxLocalGamers and maxGamers are neither checked nor kept here, unlike XNA, which throws
        /// ArgumentOutOfRangeException for values outside its allowed ranges.
        /// </summary>
        public static IAsyncResult BeginCreate(NetworkSessionType sessionType, int maxLocalGamers, int maxGamers, AsyncCallback callback, object asyncState)
        {
            return CompletedAsyncResult.Complete(new NetworkSession(), callback, asyncState);
        }

        public static NetworkSession EndCreate(IAsyncResult result)
        {
            return (NetworkSession)((CompletedAsyncResult)result).Value;
        }

        public static IAsyncResult BeginJoin(AvailableNetworkSession availableSession, AsyncCallback callback, object asyncState)
        {
            return CompletedAsyncResult.Complete(new NetworkSession(), callback, asyncState);
        }

        public static NetworkSession EndJoin(IAsyncResult result)
        {
            return (NetworkSession)((CompletedAsyncResult)result).Value;
        }

        /// <summary>
        /// Leaves the session.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
