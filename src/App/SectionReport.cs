/*
 * Gathers section dimensions, counts, load results and four lists, then writes them as plain text
 * files into a folder. WriteAllReports calls the summary, rebar, outline and tendon writers in
 * that order. Each writer creates the folder if it is missing and writes its own fixed file name,
 * so each can also run alone. Callers must fill the public fields and lists before writing, since
 * the writers only read them.
 */
namespace App
{
  using System;
  using System.Collections.Generic;
  using System.IO;
  
  public class SectionReport
  {
    public double Depth;
    public double Width;
    public double FlangeWidth;
    public double FlangeThickness;
    public double WebThickness;
    public double TopCover;
    public double BottomCover;
    public double Span;
    public List<Bounds> Rebars;
    public List<ResultRecord> Layers;
    public List<Sample> Tendons;
    public List<Point> Outline;
    public int RebarCount;
    public int TendonCount;
    public double Moment;
    public double Shear;
    public double Axial;
    public double Curvature;
    public double Strain;
    public double Stress;
    public bool IsCracked;
    
    /// <summary>
    /// The lists start empty so the writers can enumerate them without null checks; an empty
    /// Outline, Tendons or Layers list yields a file holding only its header line.
    /// </summary>
    public SectionReport() {
      this.Rebars = new List<Bounds>();
      this.Layers = new List<ResultRecord>();
      this.Tendons = new List<Sample>();
      this.Outline = new List<Point>();
    }
    
    /// <summary>
    /// If any writer throws, the ones after it are not run, so earlier files may exist without the
    /// later ones.
    /// </summary>
    public void WriteAllReports(string folder) {
      this.WriteSummary(folder);
      this.WriteRebars(folder);
      this.WriteOutline(folder);
      this.WriteTendons(folder);
    }
    
    public void WriteSummary(string folder) {
      if (!Directory.Exists(folder)) {
        DirectoryInfo createdDirectory = Directory.CreateDirectory(folder);
      }
      string fileName = Path.Combine(folder, "Summary.txt");
      // StreamWriter on a path overwrites any existing Summary.txt instead of appending to it.
      TextWriter writer = new StreamWriter(fileName);
      // Each line pairs a fixed label with one field, following the fields' declaration order with
      // the lists skipped.
      writer.WriteLine("Total mass of the strand ={0}", this.Depth);
      writer.WriteLine("Nominal strand area ={0}", this.Width);
      writer.WriteLine("Yield stress ={0}", this.FlangeWidth);
      writer.WriteLine("Tensile stress ={0}", this.FlangeThickness);
      writer.WriteLine("Young\'s Modulus of strands={0}", this.WebThickness);
      writer.WriteLine("Compressive strength={0}", this.TopCover);
      writer.WriteLine("Relative humidity={0}", this.BottomCover);
      writer.WriteLine("Atmospheric pressure ={0}", this.Span);
      writer.WriteLine("number of Allowable time step={0}", this.RebarCount);
      writer.WriteLine("number of structures={0}", this.TendonCount);
      writer.WriteLine("Convergence criteria={0}", this.Moment);
      writer.WriteLine("Time to establish axial force (day) ={0}", this.Shear);
      writer.WriteLine("Time when geometry of structure is changed ={0}", this.Axial);
      writer.WriteLine("Start of time for prestress release ={0}", this.Curvature);
      writer.WriteLine("Duration of release time={0}", this.Strain);
      writer.WriteLine("Time when thermal dilation strain applied={0}", this.Stress);
      writer.WriteLine("Reinforee option to calcate loss due to shrinkage between manufactoring and release time={0}", this.IsCracked);
      writer.Close();
    }
    
    public void WriteOutline(string folder) {
      if (!Directory.Exists(folder)) {
        System.IO.DirectoryInfo createdDirectory = System.IO.Directory.CreateDirectory(folder);
      }
      string fileName = System.IO.Path.Combine(folder, "Coordinate-Load.txt");
      System.IO.TextWriter writer = new System.IO.StreamWriter(fileName);
      writer.WriteLine("X-Y coordinates of concrete elements[cm]");
      // Points are written one per line, X then Y separated by three spaces, in list order; the
      // finally disposes the enumerator even if a write throws.
      System.Collections.Generic.IEnumerator<Point> enumerator = (Outline).GetEnumerator();
      try {
        while (enumerator.MoveNext()) {
          Point point = enumerator.Current;
          writer.WriteLine("{0}   {1}", point.X, point.Y);
        }
      }
      finally {
        enumerator.Dispose();
      }
      writer.Close();
    }
    
    public void WriteTendons(string folder) {
      if (!Directory.Exists(folder)) {
        DirectoryInfo createdDirectory = Directory.CreateDirectory(folder);
      }
      string fileName = Path.Combine(folder, "Output-Parameter.txt");
      TextWriter writer = new StreamWriter(fileName);
      writer.WriteLine("Loss of prestress");
      IEnumerator<Sample> enumerator = (Tendons).GetEnumerator();
      try {
        while (enumerator.MoveNext()) {
          Sample sample = enumerator.Current;
          // Each row is the time, the Mx of the sample's forces, the stress and the strain,
          // separated by three spaces.
          writer.WriteLine("{0}   {1}   {2}   {3}", sample.Time, sample.Forces.Mx, sample.Stress, sample.Strain);
        }
      }
      finally {
        enumerator.Dispose();
      }
      writer.Close();
    }
    
    public void WriteRebars(string folder) {
      if (!Directory.Exists(folder)) {
        DirectoryInfo createdDirectory = Directory.CreateDirectory(folder);
      }
      string fileName = Path.Combine(folder, "Time-Stress.txt");
      TextWriter writer = new StreamWriter(fileName);
      // The row count comes from Layers, so Rebars must hold at least as many entries; a shorter
      // Rebars throws ArgumentOutOfRangeException at the first missing index.
      int count = this.Layers.Count;
      writer.WriteLine("Time, Stress in tendon, Effective stress, concrete force, concrete");
      try {
        for (int index = 0; index < count; index += 1) {
          // Each row takes Left and Top from the rebar bounds, then the layer sample's stress, Mx
          // and strain, its score and its status text, space-separated.
          writer.WriteLine("{0} {1} {2} {3} {4} {5} {6}", this.Rebars[index].Left, this.Rebars[index].Top, this.Layers[index].Sample.Stress, this.Layers[index].Sample.Forces.Mx, this.Layers[index].Sample.Strain, this.Layers[index].Score, this.Layers[index].Status.ToString());
        }
      }
      finally {
        // Closing here runs even when indexing throws, so the file handle is released and the rows
        // already written are flushed.
        writer.Close();
      }
    }
  }
}
