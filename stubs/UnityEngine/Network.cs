// Stands in for Unity 4's legacy networking (Network, NetworkPlayer, NetworkView, RPC): real messages between processes over TCP, pumped each frame by NetworkView.Update; this machine's address is the GAME_SERVER_ADDRESS setting (default loopback).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public enum NetworkPeerType
	{
		Disconnected = 0,
		Server = 1,
		Client = 2,
		Connecting = 3
	}

	public enum NetworkConnectionError
	{
		NoError = 0,
		AlreadyConnectedToAnotherServer = -1,
		CreateSocketOrThreadFailure = -2
	}

	public enum NetworkDisconnection
	{
		Disconnected = 19,
		LostConnection = 20
	}

	public enum RPCMode
	{
		Server = 0,
		Others = 1
	}

	/// <summary>Marks a method that a NetworkView.RPC may call.</summary>
	[AttributeUsage (AttributeTargets.Method)]
	public sealed class RPC : Attribute
	{
	}

	public struct NetworkPlayer
	{
		internal int index;
		internal string address;

		internal NetworkPlayer (int index, string address)
		{
			this.index = index;
			this.address = address;
		}

		public string ipAddress {
			get { return address ?? string.Empty; }
		}

		public override string ToString ()
		{
			return index.ToString ();
		}
	}

	/// <summary>
	/// Sends RPCs to the peer(s) and receives theirs; the methods marked [RPC] on the components of
	/// its GameObject are called. Its Update pumps the network.
	/// </summary>
	public class NetworkView : MonoBehaviour
	{
		internal static readonly List<NetworkView> views = new List<NetworkView> ();

		public void RPC (string name, RPCMode mode, params object[] args)
		{
			Network.SendRPC (name, mode, args);
		}

		void OnEnable ()
		{
			views.Add (this);
		}

		void OnDisable ()
		{
			views.Remove (this);
		}

		void Update ()
		{
			// Unity pumps its network by itself; in this stub, messages move only while some
			// enabled NetworkView runs Update, and they move once per such view each frame.
			Network.Pump ();
		}
	}

	public sealed class Network
	{
		class Connection
		{
			public Socket socket;
			public NetworkPlayer player;
			public readonly List<byte> received = new List<byte> ();
			public readonly List<byte> toSend = new List<byte> ();
		}

		static NetworkPeerType type = NetworkPeerType.Disconnected;
		static TcpListener listener;
		static Connection connecting;
		static readonly List<Connection> connections = new List<Connection> ();
		static int lastPlayerIndex;

		/// <summary>This machine's address: the GAME_SERVER_ADDRESS setting, else loopback.</summary>
		static string localAddress {
			get {
				var setting = Environment.GetEnvironmentVariable ("GAME_SERVER_ADDRESS");
				return string.IsNullOrEmpty (setting) ? IPAddress.Loopback.ToString () : setting;
			}
		}

		public static NetworkPeerType peerType {
			get { return type; }
		}

		public static bool isServer {
			get { return type == NetworkPeerType.Server; }
		}

		public static bool isClient {
			get { return type == NetworkPeerType.Client; }
		}

		public static NetworkPlayer player {
			// A client here always gets index -1, whereas Unity gives a client the index that the
			// server assigned it.
			get { return new NetworkPlayer (isServer ? 0 : -1, localAddress); }
		}

		/// <summary>
		/// Unity refuses connections beyond the given count and uses NAT punchthrough when useNat
		/// is true; in this stub, the count only sets the listen backlog, so there is no cap, and
		/// useNat is ignored.
		/// </summary>
		public static NetworkConnectionError InitializeServer (int connections, int listenPort, bool useNat)
		{
			if (type != NetworkPeerType.Disconnected)
				return NetworkConnectionError.AlreadyConnectedToAnotherServer;
			try {
				listener = new TcpListener (IPAddress.Parse (localAddress), listenPort);
				listener.Start (connections);
			} catch (SocketException) {
				listener = null;
				return NetworkConnectionError.CreateSocketOrThreadFailure;
			}
			type = NetworkPeerType.Server;
			return NetworkConnectionError.NoError;
		}

		/// <summary>Starts connecting without waiting: OnConnectedToServer follows once it is connected.</summary>
		public static NetworkConnectionError Connect (string IP, int remotePort)
		{
			if (type != NetworkPeerType.Disconnected)
				return NetworkConnectionError.AlreadyConnectedToAnotherServer;
			var socket = new Socket (AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
			socket.Blocking = false;
			socket.NoDelay = true;
			connecting = new Connection { socket = socket, player = new NetworkPlayer (0, IP) };
			type = NetworkPeerType.Connecting;
			try {
				socket.Connect (IPAddress.Parse (IP), remotePort);
			} catch (SocketException e) {
				if (e.SocketErrorCode != SocketError.WouldBlock && e.SocketErrorCode != SocketError.InProgress)
					connectFailed ();
			}
			return NetworkConnectionError.NoError;
		}

		public static void Disconnect ()
		{
			var wasConnected = type == NetworkPeerType.Server || type == NetworkPeerType.Client;
			foreach (var c in connections) {
				flush (c);
				c.socket.Close ();
			}
			connections.Clear ();
			if (connecting != null)
				connecting.socket.Close ();
			connecting = null;
			if (listener != null)
				listener.Stop ();
			listener = null;
			type = NetworkPeerType.Disconnected;
			if (wasConnected)
				broadcast ("OnDisconnectedFromServer", NetworkDisconnection.Disconnected);
		}

		internal static void SendRPC (string name, RPCMode mode, object[] args)
		{
			if (mode == RPCMode.Server && isServer) {
				dispatch (name, args);
				return;
			}

			var stream = new MemoryStream ();
			var w = new BinaryWriter (stream);
			w.Write (0);
			w.Write (name);
			w.Write ((byte)args.Length);
			foreach (var a in args) {
				if (a is int) {
					w.Write ((byte)0);
					w.Write ((int)a);
				} else if (a is float) {
					w.Write ((byte)1);
					w.Write ((float)a);
				} else if (a is bool) {
					w.Write ((byte)2);
					w.Write ((bool)a);
				} else if (a is string) {
					w.Write ((byte)3);
					w.Write ((string)a);
				} else if (a is Vector3) {
					var v = (Vector3)a;
					w.Write ((byte)4);
					w.Write (v.x);
					w.Write (v.y);
					w.Write (v.z);
				} else
					throw new ArgumentException ("RPC argument type not supported: " + a);
			}
			w.Flush ();
			var frame = stream.ToArray ();
			BitConverter.GetBytes (frame.Length - 4).CopyTo (frame, 0);
			// A frame carries no mode and no view, and the receiver runs it locally. So an Others
			// RPC sent from a client reaches only the server, which does not relay it to the other
			// clients as Unity does.
			foreach (var c in connections) {
				c.toSend.AddRange (frame);
				flush (c);
			}
		}

		/// <summary>One non-blocking pass: accepts, finishes a connect, sends, receives and delivers.</summary>
		internal static void Pump ()
		{
			var events = new List<Action> ();

			while (listener != null && listener.Pending ()) {
				var socket = listener.AcceptSocket ();
				socket.Blocking = false;
				socket.NoDelay = true;
				var remote = (IPEndPoint)socket.RemoteEndPoint;
				var c = new Connection { socket = socket, player = new NetworkPlayer (++lastPlayerIndex, remote.Address.ToString ()) };
				connections.Add (c);
				events.Add (() => broadcast ("OnPlayerConnected", c.player));
			}

			if (connecting != null) {
				if (connecting.socket.Poll (0, SelectMode.SelectWrite) || connecting.socket.Poll (0, SelectMode.SelectError)) {
					if ((int)connecting.socket.GetSocketOption (SocketOptionLevel.Socket, SocketOptionName.Error) != 0) {
						connectFailed ();
					} else {
						connections.Add (connecting);
						connecting = null;
						type = NetworkPeerType.Client;
						events.Add (() => broadcast ("OnConnectedToServer", null));
					}
				}
			}

			foreach (var c in connections.ToArray ()) {
				flush (c);
				bool closed = false;
				try {
					var buffer = new byte[4096];
					while (c.socket.Available > 0) {
						int n = c.socket.Receive (buffer);
						for (int i = 0; i < n; i++)
							c.received.Add (buffer [i]);
					}
					closed = c.socket.Poll (0, SelectMode.SelectRead) && c.socket.Available == 0;
				} catch (SocketException) {
					closed = true;
				}

				while (c.received.Count >= 4) {
					var length = BitConverter.ToInt32 (c.received.GetRange (0, 4).ToArray (), 0);
					if (c.received.Count < 4 + length)
						break;
					var r = new BinaryReader (new MemoryStream (c.received.GetRange (4, length).ToArray ()));
					c.received.RemoveRange (0, 4 + length);
					var name = r.ReadString ();
					var args = new object[r.ReadByte ()];
					for (int i = 0; i < args.Length; i++) {
						switch (r.ReadByte ()) {
						case 0: args [i] = r.ReadInt32 (); break;
						case 1: args [i] = r.ReadSingle (); break;
						case 2: args [i] = r.ReadBoolean (); break;
						case 3: args [i] = r.ReadString (); break;
						default: args [i] = new Vector3 (r.ReadSingle (), r.ReadSingle (), r.ReadSingle ()); break;
						}
					}
					events.Add (() => dispatch (name, args));
				}

				if (closed) {
					c.socket.Close ();
					connections.Remove (c);
					if (type == NetworkPeerType.Server) {
						events.Add (() => broadcast ("OnPlayerDisconnected", c.player));
					} else {
						type = NetworkPeerType.Disconnected;
						events.Add (() => broadcast ("OnDisconnectedFromServer", NetworkDisconnection.LostConnection));
					}
				}
			}

			foreach (var e in events)
				e ();
		}

		static void connectFailed ()
		{
			// Unity sends OnFailedToConnect when a connect fails; here the peer type just goes
			// back to Disconnected, and no message is sent.
			connecting.socket.Close ();
			connecting = null;
			type = NetworkPeerType.Disconnected;
		}

		static void flush (Connection c)
		{
			if (c.toSend.Count == 0)
				return;
			SocketError error;
			int n = c.socket.Send (c.toSend.ToArray (), 0, c.toSend.Count, SocketFlags.None, out error);
			if (n > 0)
				c.toSend.RemoveRange (0, n);
		}

		/// <summary>Calls the [RPC] method of that name on the components of every enabled NetworkView's GameObject.</summary>
		static void dispatch (string name, object[] args)
		{
			// Unity delivers an RPC only to the NetworkView that has the sender's view ID; this
			// stub calls the named method on the GameObject of every enabled NetworkView.
			foreach (var view in NetworkView.views.ToArray ()) {
				foreach (var b in view.gameObject.GetComponentsInChildren<MonoBehaviour> ()) {
					if (b.gameObject != view.gameObject)
						continue;
					var m = Messages.Find (b.GetType (), name, args.Length);
					if (m != null && m.IsDefined (typeof(RPC), false))
						invoke (m, b, args);
				}
			}
		}

		/// <summary>Sends a network message (OnPlayerConnected ...) to every script, as Unity does.</summary>
		static void broadcast (string name, object arg)
		{
			var args = arg == null ? new object[0] : new[] { arg };
			foreach (MonoBehaviour b in Object.FindObjectsOfType (typeof(MonoBehaviour))) {
				var m = Messages.Find (b.GetType (), name, args.Length) ?? Messages.Find (b.GetType (), name, 0);
				if (m != null)
					invoke (m, b, m.GetParameters ().Length == 0 ? new object[0] : args);
			}
		}

		static void invoke (MethodInfo m, object target, object[] args)
		{
			try {
				// An exception thrown by a handler is rethrown here, so the events still queued in
				// that Pump do not run; Unity logs such an exception and goes on.
				m.Invoke (target, args);
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
			}
		}
	}
}
