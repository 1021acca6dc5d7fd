/*
 * Routes incoming datagrams to per-peer xv connections held in E, keyed by "host:port". A datagram
 * from an unknown peer creates a connection only if it is at least 1200 bytes and the O hook
 * leaves the accept flag true. Lookup, creation and registration all happen inside a lock on L. xW
 * forwards each overridden callback to its owner when that owner is an FW, and drops it otherwise.
 */
namespace landeRia
{

    internal sealed class xy : GW
    {
        public override void U(byte[] data, string remoteHost, int remotePort)
        {
            string connectionId = remoteHost + ":" + remotePort.ToString();
            lock (L)
            {
                xv connection = null;
                if (!E.ContainsKey(connectionId))
                {
                    // The size check applies only to unknown peers: a 1199-byte datagram is
                    // dropped with code 1009, while 1200 bytes is accepted.
                    if (data.Length < 1200)
                    {
                        B(1009, "Ignore the QUIC initial packets that length < " + (1200).ToString());
                        return;
                    }
                    // The connection is created before the accept check, so a rejected peer's
                    // connection is discarded without being registered.
                    connection = CreateConnection(connectionId);
                    // A one-element array lets O write its decision back to this method.
                    bool[] accept = new bool[] { true };
                    O(remoteHost, remotePort, accept);
                    if (!accept[0])
                    {
                        return;
                    }
                    // The connection is registered before it gets the datagram, so later datagrams
                    // from this key take the else branch.
                    vi.n(E, connectionId, connection);
                    connection.U(data, remoteHost, remotePort);
                }
                else
                {
                    Ik(connectionId).U(data, remoteHost, remotePort);
                }
            }
        }

        protected internal override string TT(vE value)
        {
            return base.TT(value);
        }

        protected internal xv Ik(string connectionId)
        {
            // A null result is treated as an unknown key and raises vC with code 1008.
            object connection = vi.X(E, connectionId);
            if (connection == null)
            {
                throw new vC(1008, "Invalid connectionID.");
            }
            return (xv)connection;
        }

        private xv CreateConnection(string connectionId)
        {
            // Each connection gets its own fresh sync object, separate from L.
            xv connection = new xv(null, new object(), this, connectionId);
            return connection;
        }

        public void W(byte[] data, string remoteHost, int remotePort)
        {
            SL(remoteHost);
            SP(remotePort);
            i(data);
        }

        /// <summary>
        /// The body is empty, so accept stays true and every peer that passes the size check is
        /// admitted.
        /// </summary>
        public void O(string remoteHost, int remotePort, bool[] accept)
        {
        }
    }

    internal sealed class xv : Fm
    {
        public xv(object owner, object syncRoot, xy server, string connectionId) : base(owner, syncRoot, server)
        {
            n = "";
            n = connectionId;
        }
    }

    internal sealed class xW : Fm
    {
        public xW(object owner, object syncRoot) : base(owner, syncRoot, null)
        {
            // p stays null unless the owner is an FW, and every override below then does nothing.
            p = null;
            if (owner is FW)
            {
                p = ((FW)owner);
            }
        }

        public override void TJ(int code, string description)
        {
            if (p != null) p.Q(code, description);
        }

        public override void c(string text, int code, string detail)
        {
            if (p != null) p.S(text, code, detail);
        }

        public override void TT(int code, string description)
        {
            if (p != null) p.A(code, description);
        }

        public override void B(int code, string description)
        {
            if (p != null) p.Z(code, description);
        }

        public override void k(int code, string text, string detail)
        {
            if (p != null) p.o(code, text, detail);
        }

        public override void IS(long id)
        {
            if (p != null) p.ID(id);
        }

        public override void Io(long id)
        {
            if (p != null) p.In(id);
        }

        public override void f(long id, byte[] data, int offset, int length)
        {
            if (p != null) p.r(id, data, offset, length);
        }

        public override void IU(long id)
        {
            if (p != null) p.IM(id);
        }

        public override void Ic(string message)
        {
            if (p != null) p.FireSSLStatus(message);
        }

        /// <summary>
        /// The same accept array is passed to the handler, so if p is null the caller's value in it
        /// stays unchanged.
        /// </summary>
        public override void M(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept)
        {
            if (p != null) p.FireSSLServerAuthentication(certEncoded, certSubject, certIssuer, status, accept);
        }
    }
}
