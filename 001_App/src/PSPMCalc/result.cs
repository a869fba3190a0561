namespace PSPMCalc
{
    /// <summary>
    /// Members have no explicit values, so an unset status reads as AXIAL_FORCE_EXCEEDING_LIMIT.
    /// </summary>
    public enum CheckStatus
    {
        AXIAL_FORCE_EXCEEDING_LIMIT,
        ZERO_MOMENT_DEMAND,
        OK,
        NG,
        NG_SEE_DIAGRAM,
        RESULT_NOT_FOUND,
        MORE_THAN_TWO_RESULTS_FOUND_SEE_DIAGRAM
    }

    public enum Status
    {
        AXIAL_FORCE_EXCEEDING_LIMIT,
        BRACKET_NOT_FOUND,
        RESULT_FOUND,
        MAX_ITERATION_REACHED,
        RESULT_NOT_FOUND,
        DIVERGENCE_DETECTED,
        SECANT_METHOD_FAILED_WITH_EXCEPTION
    }
}
