#pragma warning disable 1591

// The model type of PlotControl. Nothing creates a PlotControl.
namespace Singletons
{
    /// <summary>The type of PlotControl.Model; it holds nothing.</summary>
    internal class DrawingModel
    {
    }
}

#pragma warning restore 1591
