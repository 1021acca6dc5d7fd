/*
 * Declares callback interfaces for reporting events, plus one class that sets three static values.
 * Every interface declares FireError with an int and a string. Larger ones add FireStatus with a
 * string, FireConnected and FireDisconnected with an int and a string, and FireDataPacketIn and
 * FireDataPacketOut with a byte array. The members fall into four shapes: error only, status,
 * packet and the full connection set. Each shape appears under several names, and all but the
 * IErrorEvents interfaces extend nn. In C# same-shaped interfaces are still distinct types, so an
 * object can only be passed as one of them if it implements that exact interface.
 */
namespace ibc160Q {
	using System.Windows.Forms;
	using System.Security.Permissions;

	/// <summary>
	/// Error-only shape shared by IErrorEvents1 through IErrorEvents5; unlike the rest of the file
	/// these do not inherit nn.
	/// </summary>
	internal interface IErrorEvents1 {
		void FireError(int p0,string p1);
	}

	internal interface IErrorEvents2 {
		void FireError(int p0,string p1);
	}

	internal interface IErrorEvents3 {
		void FireError(int p0,string p1);
	}

	internal interface IErrorEvents4 {
		void FireError(int p0,string p1);
	}

	/// <summary>
	/// Full connection shape: an implementer must supply all six callbacks, including both packet
	/// directions, or the class will not compile.
	/// </summary>
	internal interface IConnectionEvents1 : nn {
		void FireError(int p0,string p1);
		void FireConnected(int p0,string p1);
		void FireDisconnected(int p0,string p1);
		void FireStatus(string p0);
		/// <summary>
		/// The packet arrives as an array reference; the signature does not say whether the callee
		/// may keep or change it, so implementers should not assume either.
		/// </summary>
		void FireDataPacketIn(byte[] p0);
		void FireDataPacketOut(byte[] p0);
	}

	internal interface IConnectionEvents2 : nn {
		void FireError(int p0,string p1);
		void FireConnected(int p0,string p1);
		void FireDisconnected(int p0,string p1);
		void FireStatus(string p0);
		void FireDataPacketIn(byte[] p0);
		void FireDataPacketOut(byte[] p0);
	}

	internal interface IConnectionEvents3 : nn {
		void FireError(int p0,string p1);
		void FireConnected(int p0,string p1);
		void FireDisconnected(int p0,string p1);
		void FireStatus(string p0);
		void FireDataPacketIn(byte[] p0);
		void FireDataPacketOut(byte[] p0);
	}

	/// <summary>
	/// Same six members as IConnectionEvents1, listed in another order; C# matches interface
	/// members by name and signature, so the order makes no difference to an implementer.
	/// </summary>
	internal interface IConnectionEvents4 : nn {
		void FireError(int p0,string p1);
		void FireDataPacketIn(byte[] p0);
		void FireDataPacketOut(byte[] p0);
		void FireConnected(int p0,string p1);
		void FireDisconnected(int p0,string p1);
		void FireStatus(string p0);
	}

	internal interface IConnectionEvents5 : nn {
		void FireError(int p0,string p1);
		void FireConnected(int p0,string p1);
		void FireDisconnected(int p0,string p1);
		void FireStatus(string p0);
		void FireDataPacketIn(byte[] p0);
		void FireDataPacketOut(byte[] p0);
	}

	/// <summary>
	/// Status shape: errors plus a single string status callback, with no connection or packet
	/// methods.
	/// </summary>
	internal interface IStatusEvents1 : nn {
		void FireError(int p0,string p1);
		void FireStatus(string p0);
	}

	/// <summary>
	/// Packet shape: errors plus the byte-array callbacks for incoming and outgoing data, with no
	/// status callback.
	/// </summary>
	internal interface IPacketEvents1 : nn {
		void FireError(int p0,string p1);
		void FireDataPacketIn(byte[] p0);
		void FireDataPacketOut(byte[] p0);
	}

	internal interface IConnectionEvents6 : nn {
		void FireError(int p0,string p1);
		void FireConnected(int p0,string p1);
		void FireDisconnected(int p0,string p1);
		void FireStatus(string p0);
		void FireDataPacketIn(byte[] p0);
		void FireDataPacketOut(byte[] p0);
	}

	internal interface IPacketEvents2 : nn {
		void FireError(int p0,string p1);
		void FireDataPacketIn(byte[] p0);
		void FireDataPacketOut(byte[] p0);
	}

	internal interface IPacketEvents3 : nn {
		void FireError(int p0,string p1);
		void FireDataPacketIn(byte[] p0);
		void FireDataPacketOut(byte[] p0);
	}

	internal interface IStatusEvents2 : nn {
		void FireError(int p0,string p1);
		void FireStatus(string p0);
	}

	internal interface IConnectionEvents7 : nn {
		void FireError(int p0,string p1);
		void FireConnected(int p0,string p1);
		void FireDisconnected(int p0,string p1);
		void FireStatus(string p0);
		void FireDataPacketIn(byte[] p0);
		void FireDataPacketOut(byte[] p0);
	}

	internal interface IPacketEvents4 : nn {
		void FireError(int p0,string p1);
		void FireDataPacketIn(byte[] p0);
		void FireDataPacketOut(byte[] p0);
	}

	internal interface IConnectionEvents8 : nn {
		void FireError(int p0,string p1);
		void FireConnected(int p0,string p1);
		void FireDisconnected(int p0,string p1);
		void FireStatus(string p0);
		void FireDataPacketIn(byte[] p0);
		void FireDataPacketOut(byte[] p0);
	}

	internal interface IConnectionEvents9 : nn {
		void FireError(int p0,string p1);
		void FireConnected(int p0,string p1);
		void FireDisconnected(int p0,string p1);
		void FireStatus(string p0);
		void FireDataPacketIn(byte[] p0);
		void FireDataPacketOut(byte[] p0);
	}

	/// <summary>
	/// Third status-shaped interface; its members match IStatusEvents1, but an IStatusEvents1
	/// implementer does not satisfy it without naming it too.
	/// </summary>
	internal interface IStatusEvents3 : nn {
		void FireError(int p0,string p1);
		void FireStatus(string p0);
	}

	internal interface IConnectionEvents10 : nn {
		void FireError(int p0,string p1);
		void FireConnected(int p0,string p1);
		void FireDisconnected(int p0,string p1);
		void FireStatus(string p0);
		void FireDataPacketIn(byte[] p0);
		void FireDataPacketOut(byte[] p0);
	}

	internal interface IConnectionEvents11 : nn {
		void FireError(int p0,string p1);
		void FireConnected(int p0,string p1);
		void FireDisconnected(int p0,string p1);
		void FireStatus(string p0);
		void FireDataPacketIn(byte[] p0);
		void FireDataPacketOut(byte[] p0);
	}

	internal interface IConnectionEvents12 : nn {
		void FireError(int p0,string p1);
		void FireConnected(int p0,string p1);
		void FireDisconnected(int p0,string p1);
		void FireStatus(string p0);
		void FireDataPacketIn(byte[] p0);
		void FireDataPacketOut(byte[] p0);
	}

	internal interface IConnectionEvents13 : nn {
		void FireError(int p0,string p1);
		void FireConnected(int p0,string p1);
		void FireDisconnected(int p0,string p1);
		void FireStatus(string p0);
		void FireDataPacketIn(byte[] p0);
		void FireDataPacketOut(byte[] p0);
	}

	internal interface IStatusEvents4 : nn {
		void FireError(int p0,string p1);
		void FireStatus(string p0);
	}

	internal interface IPacketEvents5 : nn {
		void FireError(int p0,string p1);
		void FireDataPacketIn(byte[] p0);
		void FireDataPacketOut(byte[] p0);
	}

	/// <summary>
	/// Fifth error-only interface; like IErrorEvents1 through 4 it does not extend nn, so it cannot
	/// be used where an nn is required.
	/// </summary>
	internal interface IErrorEvents5 {
		void FireError(int p0,string p1);
	}

	internal interface IStatusEvents5 : nn {
		void FireError(int p0,string p1);
		void FireStatus(string p0);
	}

	/// <summary>
	/// Reordered like IConnectionEvents4; the set of members is still the full connection shape.
	/// </summary>
	internal interface IConnectionEvents14 : nn {
		void FireError(int p0,string p1);
		void FireDataPacketIn(byte[] p0);
		void FireDataPacketOut(byte[] p0);
		void FireConnected(int p0,string p1);
		void FireDisconnected(int p0,string p1);
		void FireStatus(string p0);
	}

	internal interface IPacketEvents6 : nn {
		void FireError(int p0,string p1);
		void FireDataPacketIn(byte[] p0);
		void FireDataPacketOut(byte[] p0);
	}

	internal interface IStatusEvents6 : nn {
		void FireError(int p0,string p1);
		void FireStatus(string p0);
	}

	internal interface IConnectionEvents15 : nn {
		void FireError(int p0,string p1);
		void FireDataPacketIn(byte[] p0);
		void FireDataPacketOut(byte[] p0);
		void FireConnected(int p0,string p1);
		void FireDisconnected(int p0,string p1);
		void FireStatus(string p0);
	}

	internal interface IPacketEvents7 : nn {
		void FireError(int p0,string p1);
		void FireDataPacketIn(byte[] p0);
		void FireDataPacketOut(byte[] p0);
	}

	/// <summary>
	/// Last packet-shaped interface, with the same three members as IPacketEvents1 and the other
	/// packet interfaces.
	/// </summary>
	internal interface IPacketEvents8 : nn {
		void FireError(int p0,string p1);
		void FireDataPacketIn(byte[] p0);
		void FireDataPacketOut(byte[] p0);
	}

	/// <summary>
	/// Sealed subclass of nc whose only code is its static constructor; it declares no fields of
	/// its own.
	/// </summary>
	internal sealed class StateCodes : nc {
		/// <summary>
		/// Runs at most once per application domain and gives B, h and n the distinct values 0, 1
		/// and 2, members that this class body does not declare.
		/// </summary>
		static StateCodes() {
		StateCodes.B = 0;
		StateCodes.h = 1;
		StateCodes.n = 2;
		}
	}
}
