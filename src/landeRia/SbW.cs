/*
 * Passes callbacks from the SDh base on to an owning SPA. The constructor keeps the owner only
 * when it is an SPA and then runs TB. Each override hands packet data, errors and connect or
 * disconnect events to that component. With any other owner the field stays null, and the
 * overrides do nothing beyond the base calls they make.
 */
namespace landeRia
{
    internal sealed class SbW : SDh
    {
        /// <summary>
        /// Null unless the constructor's owner is an SPA, which is why every override checks it
        /// first.
        /// </summary>
        private SPA component;

        public SbW(object owner, object host) : base(owner, host)
        {
            if (owner is SPA)
            {
                this.component = (SPA)owner;
            }
            // A vC thrown by TB is caught and dropped, so construction always completes even when
            // TB fails.
            try
            {
                this.TB();
            }
            catch (vC ex)
            {
            }
        }

        public SbR d()
        {
            return base.Y();
        }

        public void Y()
        {
            this.mB();
        }

        public void P()
        {
            this.mE();
        }

        public override void Xr(byte[] data)
        {
            if (this.component != null)
            {
                this.component.FireDataPacketIn(data);
            }
        }

        public override void Xf(byte[] data)
        {
            if (this.component != null)
            {
                this.component.FireDataPacketOut(data);
            }
        }

        public override void B(int code, string description)
        {
            if (this.component != null)
            {
                this.component.FireError(code, description);
            }
        }

        public override void v(int code, string description)
        {
            base.v(code, description);
            // base.v runs first and also runs when no SPA is attached; only the event is skipped.
            if (this.component != null)
            {
                this.component.FireConnected(code, description);
            }
        }

        public override void y(int code, string description)
        {
            // Same order as v: the base call always runs, and the event follows only when a
            // component is attached.
            base.y(code, description);
            if (this.component != null)
            {
                this.component.FireDisconnected(code, description);
            }
        }
    }
}
