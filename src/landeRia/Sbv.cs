/*
 * Holds the fields of one settlement response: response code, net deposit, batch number, response
 * text, a reserved value and record count. They are set once by the six-argument constructor and
 * read through getters. Clone returns a shallow MemberwiseClone copy that shares the string
 * references.
 */
using System;

namespace landeRia
{
    internal sealed class Sbv : ICloneable
    {
        private string responseCode;
        private string netDeposit;
        private string responseText;
        private string reserved;
        private int recordCount = 0;
        private int batchNumber = 0;

        public object Clone()
        {
            return this.MemberwiseClone();
        }

        public Sbv()
        {
        }
        /// <summary>
        /// Argument order differs from field order: batchNumber comes third, between netDeposit and
        /// responseText. Sby.Xk passes its values in this order.
        /// </summary>
        public Sbv(string responseCode, string netDeposit, int batchNumber, string responseText, string reserved, int recordCount)
        {
            this.responseCode = responseCode;
            this.netDeposit = netDeposit;
            this.batchNumber = batchNumber;
            this.responseText = responseText;
            this.reserved = reserved;
            this.recordCount = recordCount;
        }

        public string P()
        {
            return this.responseCode;
        }

        public string s()
        {
            return this.netDeposit;
        }

        public int C()
        {
            return this.batchNumber;
        }

        public int w()
        {
            return this.recordCount;
        }

        public string m()
        {
            return this.responseText;
        }

        public string Y()
        {
            return this.reserved;
        }
    }
}
