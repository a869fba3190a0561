namespace EvvaViadll
{
    /// <summary>
    /// The eight unit systems of the program, named by their force and length units. The callers
    /// name them in other families as well; those names are aliases of the first eight, so each
    /// system has one value whatever it is called. Enum.ToString() of a system returns one of its
    /// names, not a chosen one.
    /// </summary>
    public enum UnitSystem
    {
        None = -1,
        NewtonMillimetre = 0,
        KiloNewtonMetre = 1,
        KipInch = 2,
        KilogramForceCentimetre = 3,
        NewtonMetre = 4,
        KiloNewtonMillimetre = 5,
        KipFoot = 6,
        KilogramForceMetre = 7,

        // SetUnitCaptions: force_length, paired by force and by the larger or smaller length.
        N_mm = NewtonMillimetre,
        kN_m = KiloNewtonMetre,
        mm = KipInch,
        kgf_mm = KilogramForceCentimetre,
        N_m = NewtonMetre,
        kN_mm = KiloNewtonMillimetre,
        m = KipFoot,
        kgf_m = KilogramForceMetre,

        // The toolbar's unit drop-down (InitializeCommandMenu): length_force, paired the same way.
        In_N = NewtonMillimetre,
        M_KN = KiloNewtonMetre,
        In_LbF = KipInch,
        Ft_LbF = KilogramForceCentimetre,
        M_N = NewtonMetre,
        MM_KN = KiloNewtonMillimetre,
        Ft_kip = KipFoot,
        M_LbF = KilogramForceMetre,

        /// <summary>The system RunCalculation2 and PlotSlenderCurves convert the results from.</summary>
        Metric = KilogramForceCentimetre,
        /// <summary>The SI system in which FrmMaterial stores its values (N, mm: MPa).</summary>
        SI = NewtonMillimetre,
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
