namespace PSPMCalc {
    /// <summary>
    /// Pairs a check status and the factored state found at the load's axial force with the
    /// capacity/demand ratio (-1 = no result); every field is public and mutable, so the record
    /// is copied only by reference.
    /// </summary>
    public class CheckResult {
        public CheckStatus status;
        public SectionState result;
        public double cdRatio;

        public CheckResult(CheckStatus status, SectionState result, double cdRatio) {
            this.status = status;
            this.result = result;
            this.cdRatio = cdRatio;
        }

        public CheckResult() {
        }
    }
}
