namespace App {
    /// <summary>
    /// Pairs a check status and a sample with a score; every field is public and mutable, so the
    /// record is copied only by reference.
    /// </summary>
    public class ResultRecord {
        public PSPMCalc.CheckStatus Status;
        public Sample Sample;
        public double Score;

        public ResultRecord(PSPMCalc.CheckStatus status, Sample sample, double score) {
            Status = status;
            Sample = sample;
            Score = score;
        }

        public ResultRecord() {
        }
    }
}
