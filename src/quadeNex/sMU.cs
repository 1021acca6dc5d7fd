/*
 * Adapts a base-class session to an event sink: the constructor keeps the events object only when
 * it is an seD, and the overridden hooks forward inbound and outbound packets, errors, connects
 * and disconnects to it. Q, t and R pass straight through to inherited members. Without an seD
 * sink, every hook silently does nothing.
 */
using System;
using quadeNex;

namespace quadeNex
{
  // declared sMU as internal to limit access from the outside world.
  internal sealed class sMU : sAl {
    private seD MyBase;

    public sMU(Object tempEvents, Object tempDbarret) : 
               base(tempEvents, tempDbarret) {

      // A non-seD events object leaves MyBase null, which turns every event override below into a
      // no-op.
      if (tempEvents is seD) {
        this.MyBase = (seD)tempEvents;
      }
      // State initialisation runs once at construction, and any Nl it throws is swallowed so
      // construction always completes.
      try {
        Fj();
      } catch (Nl thrownException) {}
    }
    // Action methods
    public ssA Q() {
      return base.R();
    }
    public void t() {
      vj();
    }
    public void R() {
      vx();
    }
    public override void Lb(byte[] tempStr) {
      if (this.MyBase != null)
        this.MyBase.FireDataPacketIn(tempStr);
    }
    public override void LN(byte[] tempStr) {
      if (this.MyBase != null)
        this.MyBase.FireDataPacketOut(tempStr);
    }
    public override void a(int tempCode, string tempMsg) {
      if (this.MyBase != null)
        this.MyBase.FireError(tempCode, tempMsg);
    }
    public override void L(int tempCode, string tempMsg) {
      // The base handler runs before the event fires, so listeners see the state the base class
      // has already updated.
      base.L(tempCode, tempMsg);
      if (this.MyBase != null)
        this.MyBase.FireConnected(tempCode, tempMsg);
    }
    public override void e(int tempCode, string tempMsg) {
      base.e(tempCode, tempMsg);
      if (this.MyBase != null)
        this.MyBase.FireDisconnected(tempCode, tempMsg);
    }
  }
}
