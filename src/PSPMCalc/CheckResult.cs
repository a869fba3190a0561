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

    /// <summary>
    /// The check statuses that Analyze.Run tallies: the first three as not passed, the last two
    /// as "see comments".
    /// </summary>
    public static class nominalStatus {
        public const CheckStatus PTooSmall = CheckStatus.AXIAL_FORCE_EXCEEDING_LIMIT;
        public const CheckStatus under_ucCutoff = CheckStatus.NG;
        public const CheckStatus under_tCutoff = CheckStatus.RESULT_NOT_FOUND;
        public const CheckStatus ge3e = CheckStatus.MORE_THAN_TWO_RESULTS_FOUND_SEE_DIAGRAM;
        public const CheckStatus pAboveBalancedPoint = CheckStatus.NG_SEE_DIAGRAM;
    }
}
