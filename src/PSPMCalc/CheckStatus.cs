namespace PSPMCalc
{
    /// <summary>
    ///     校核结果状态。
    /// </summary>
    public enum CheckStatus
    {
        /// <summary>
        ///     正应力超限
        /// </summary>
        AXIAL_FORCE_EXCEEDING_LIMIT,

        /// <summary>
        ///     零作用力(不需要计算部件）
        /// </summary>
        ZERO_MOMENT_DEMAND,

        /// <summary>
        ///     满足
        /// </summary>
        OK,

        /// <summary>
        ///     不满足
        /// </summary>
        NG,

        /// <summary>
        ///     不满足，结果见图
        /// </summary>
        NG_SEE_DIAGRAM,

        /// <summary>
        ///     没有找到结果
        /// </summary>
        RESULT_NOT_FOUND,

        /// <summary>
        ///     发现更多的计算结果请查看图
        /// </summary>
        MORE_THAN_TWO_RESULTS_FOUND_SEE_DIAGRAM
    }
}
