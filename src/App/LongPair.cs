namespace App {
    public struct LongPair {
        public long High;
        public long Low;
        public LongPair(long High, long Low) {
            // The parameters have the same names as the fields, so this. is what makes these lines
            // set the fields rather than the parameters.
            this.High = High;
            this.Low = Low;
        }
        /// <summary>
        /// Copies both fields from another pair, which gives the same result as plain struct
        /// assignment.
        /// </summary>
        public LongPair(LongPair other) {
            High = other.High;
            Low = other.Low;
        }
    }
    public struct LongQuad {
        public long Word0;
        public long Word1;
        public long Word2;
        public long Word3;
        /// <summary>
        /// The arguments fill the fields in order, word0 into Word0 through word3 into Word3.
        /// </summary>
        public LongQuad(long word0, long word1, long word2, long word3) {
            Word0 = word0;
            Word1 = word1;
            Word2 = word2;
            Word3 = word3;
        }
    }
}
