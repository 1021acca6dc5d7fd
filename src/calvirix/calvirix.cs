namespace calvirix {
    // Blowfish block transform
    internal sealed class FD : Kr {
        // Subkey and s-box arrays
        private uint[] subkeys = new uint[18];
        /// <summary>
        /// Blowfish uses an 18-entry subkey array and four 256-entry substitution boxes of 32-bit
        /// words, all filled from the key before any block is processed.
        /// </summary>
        private uint[] sBox0 = new uint[256];
        private uint[] sBox1 = new uint[256];
        private uint[] sBox2 = new uint[256];
        private uint[] sBox3 = new uint[256];

        // Class constructor
        internal FD(byte[] key, byte[] iv, System.Security.Cryptography.CipherMode mode,
            System.Security.Cryptography.PaddingMode padding, int feedbackSize) : base(iv, 8, 8, mode, padding, feedbackSize) {
            // Call for subkey/s-box initialization
            FZ.B(key, subkeys, this.sBox0, this.sBox1, this.sBox2, sBox3);

            bag = true;
            bah = true;
        }

        // Processes the current block
        protected override void U() {
            // Each call transforms one 8-byte block.
            FZ.R(bal, subkeys, this.sBox0, this.sBox1, this.sBox2, sBox3);
        }
    }

    // Blowfish block transform
    internal sealed class FJ : Kt {
        // Subkey and s-box arrays
        private uint[] subkeys = new uint[18];
        private uint[] sBox0 = new uint[256];
        private uint[] sBox1 = new uint[256];
        private uint[] sBox2 = new uint[256];
        private uint[] sBox3 = new uint[256];

        // Class constructor
        internal FJ(byte[] key, byte[] iv, System.Security.Cryptography.CipherMode mode,
            System.Security.Cryptography.PaddingMode padding, int feedbackSize) : base(iv, 8, 8, mode, padding, feedbackSize) {
            // Call for subkey/s-box initialization
            FZ.B(key, subkeys, sBox0, sBox1, sBox2, sBox3);

            bag = true;
            bah = true;
        }

        // Processes the current block
        protected override void f() {
            // CFB and OFB modes use the same block routine as the other transform
            if (ban == System.Security.Cryptography.CipherMode.CFB || ban == System.Security.Cryptography.CipherMode.OFB) {
                // CFB and OFB derive a keystream by running the block cipher forward in both
                // directions, so this transform must call the same routine as FD here rather than
                // the inverse one.
                FZ.R(bal, subkeys, sBox0, sBox1, sBox2, sBox3);
            } else {
                // Other modes, such as ECB and CBC, need the inverse block routine to undo FD's
                // routine.
                FZ.a(bal, subkeys, sBox0, sBox1, sBox2, sBox3);
            }
        }
    }
}
