namespace EvvaViadll
{
    /// <summary>
    /// The eight unit systems of the program. The callers name them in six families; every other
    /// name is an alias of the UnitW values, so each system has one value whatever it is called.
    /// Enum.ToString() of a system returns one of its names, not a chosen one.
    /// </summary>
    public enum UnitSystem
    {
        None = -1,
        UnitW100 = 0,
        UnitW70 = 1,
        UnitW135 = 2,
        UnitW118 = 3,
        UnitW155 = 4,
        UnitW145 = 5,
        UnitW175 = 6,
        UnitW165 = 7,

        // FrmMain.12 uses the same string-table ids per case as FrmMain.9.
        NewtonMillimetre = UnitW100,
        KiloNewtonMetre = UnitW70,
        KipInch = UnitW135,
        KilogramForceCentimetre = UnitW118,
        NewtonMetre = UnitW155,
        KiloNewtonMillimetre = UnitW145,
        KipFoot = UnitW175,
        KilogramForceMetre = UnitW165,

        // FrmMain.13 lists its cases in the same order; like FrmMain.9 and .12 its default branch
        // repeats the second case.
        EnglishWidth = UnitW100,
        English = UnitW70,
        MetricWidth = UnitW135,
        Metric = UnitW118,
        EnglishWidthNexuiz = UnitW155,
        EnglishNexuiz = UnitW145,
        MetricWidthNexuiz = UnitW175,
        MetricNexuiz = UnitW165,

        // FrmMain.14, force_length, paired by force and by the larger or smaller length.
        N_mm = NewtonMillimetre,
        kN_m = KiloNewtonMetre,
        mm = KipInch,
        kgf_mm = KilogramForceCentimetre,
        N_m = NewtonMetre,
        kN_mm = KiloNewtonMillimetre,
        m = KipFoot,
        kgf_m = KilogramForceMetre,

        // FrmMain.6, length_force, paired the same way.
        In_N = NewtonMillimetre,
        M_KN = KiloNewtonMetre,
        In_LbF = KipInch,
        Ft_LbF = KilogramForceCentimetre,
        M_N = NewtonMetre,
        MM_KN = KiloNewtonMillimetre,
        Ft_kip = KipFoot,
        M_LbF = KilogramForceMetre,

        /// <summary>The SI system in which FrmMaterial stores its values (N, mm: MPa).</summary>
        SI = NewtonMillimetre,
        /// <summary>The fixed system of the analysis input (kip, in).</summary>
        TenSecondPunchDistanceMethodOne = KipInch,
    }

    /// <summary>
    /// Canvas tools. Draw comes first: a tool below Mover means a drawing is in progress.
    /// Every tool other than Draw and Pan acts as Select on the canvas.
    /// </summary>
    public enum CurrentTool
    {
        Draw,
        Mover,
        CompleteStair,
        CompleteLine,
        Select,
        Pan,
        Arrow,
        Help,
        Wall
    }

    public enum ESnapObject
    {
        GR_SNAP_TO_NONE,
        GR_SNAP_TO_LINE,
        GR_SNAP_TO_FOOTPRINT,
        GR_SNAP_TO_LINE_AND_FOOTPRINT
    }

    public enum EVoid
    {
        No,
        Yes
    }

    public enum LineStyle
    {
        Straight,
        Arc
    }

    public enum SmallOrLargeArc
    {
        Small,
        Large
    }

    public enum SweepDirection
    {
        Counterclockwise,
        Clockwise
    }
}
