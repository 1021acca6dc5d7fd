/*
 * Carries a transaction result's detail, reference, status, terminal code and sequence strings on
 * top of what SbR holds; SDF.d fills them through the protected internal setters. Clone gives the
 * copy its own new vj buffers, and e empties all five before Mr resets the base.
 */
namespace landeRia
{
    internal class SDx : SbR
    {
        private vj responseDetail = new vj(), referenceNumber = new vj(), status = new vj(), terminalCode = new vj(), sequenceNumber = new vj();
        public SDx()
        {
            this.e();
        }

        public override object Clone()
        {
            SDx copy = (SDx)base.Clone();
            copy.responseDetail = CopyOf(this.responseDetail);
            copy.referenceNumber = CopyOf(this.referenceNumber);
            copy.status = CopyOf(this.status);
            copy.terminalCode = CopyOf(this.terminalCode);
            copy.sequenceNumber = CopyOf(this.sequenceNumber);
            return copy;
        }

        private static vj CopyOf(vj source)
        {
            vj result = new vj();
            result.TI(source.K());
            return result;
        }

        public string K()
        {
            return responseDetail.K();
        }

        public string i()
        {
            return referenceNumber.K();
        }

        public string m()
        {
            return status.K();
        }

        public string V()
        {
            return this.terminalCode.K();
        }

        public string P()
        {
            return sequenceNumber.K();
        }

        /// <summary>
        /// Setter and getter names do not pair up: j sets detail read by K(), a sets reference read
        /// by i(), t sets status read by m(), u sets terminal code read by V(), and i(string) sets
        /// sequence read by P().
        /// </summary>
        protected internal int j(string value)
        {
            return responseDetail.TI(value);
        }

        protected internal int a(string value)
        {
            return referenceNumber.TI(value);
        }

        protected internal int t(string value)
        {
            return status.TI(value);
        }

        protected internal int u(string value)
        {
            return this.terminalCode.TI(value);
        }

        protected internal int i(string value)
        {
            return sequenceNumber.TI(value);
        }

        public int e()
        {
            responseDetail.A();
            referenceNumber.A();
            status.A();
            this.terminalCode.A();
            sequenceNumber.A();
            return this.Mr();
        }
    }
}
