/*
 * Forwards the inherited connection's packet-in, packet-out, error, connected and disconnected
 * callbacks to the owning WEs object when the owner is one, and drops them otherwise. The
 * constructor runs z() and swallows any ru it throws, and Open and Close hand off to the inherited
 * og and oL.
 */
namespace calvirix
{
  internal sealed class SocketConnection : Wnt
  {
    private WEs ctl;
    // The control that will be the socket for our connection.

    public SocketConnection(object owner, object context) : base(owner, context)
    {
      // Save the object that dispatches events.
      if (owner is WEs)
      {
        ctl = (WEs)owner;
      }

      try
      {
          this.z();
      }
      catch (ru)
      {
      }
    }
    public WFZ getParsingConstants()
    {
      return base.F();
    }

    public void Close()
    {
        oL();
    }
    public void Open()
    {
        og();
    }
    public override void cU(byte[] data)
    {
      if (ctl != null) ctl.FireDataPacketIn(data);
    }

    public override void cf(byte[] data)
    {
      if (ctl != null) ctl.FireDataPacketOut(data);
    }

    public override void f(int code, string description)
    {
      // Unlike D and t, the base f is not called here, so an error only reaches the owner.
      if (ctl != null) ctl.FireError(code, description);
    }

    public override void D(int code, string description)
    {
      // The base D runs first, so FireConnected fires after the inherited handling.
      base.D(code, description);

      if (ctl != null)
        ctl.FireConnected(code, description);
    }

    public override void t(int code, string description)
    {
      base.t(code, description);
      if (ctl != null)
        ctl.FireDisconnected(code, description);
    }
  }
}
