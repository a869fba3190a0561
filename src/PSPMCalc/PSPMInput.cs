using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Globalization;

namespace PSPMCalc
{
    /// <summary>
    /// Manage the information for the PSPM input: shape; bar; loading; parameters. 
    /// </summary>
    public class PSPMInput
    {
        #region Basic geometric and loading input

        /// <summary>
        /// A list retains all shapes in the section.
        /// </summary>
        /// <remarks>
        /// Every shape is given a name. If the shape is a void, the <code>isVoid</code> is true,
        /// else, it is false meaning that it is a solid.
        /// </remarks>
        public List<ShapeInput> shapes;

        /// <summary>
        /// A list retains all bars in the section. </summary>
        /// <remarks> 
        /// Every bar is assgined a name and its location.
        /// </remarks>
        public List<BarInput> bars;

        /// <summary>
        /// A list retains all loading condition. </summary>
        /// <remarks> 
        /// Now, only force and moment applied to the member is input.
        /// END MOMENTS IS THE TRUE SOURCE FOR 10.10.6.1
        /// However, the class "LoadInput" can include more information such
        /// as max axial strain; the location of max strain; max axial stress 
        /// and the location of max stress, etc. These information are not 
        /// given but can be computed after the analysis.
        /// </remarks>
        public List<LoadInput> loads;    // pu Mu and where
        #endregion

        /// <summary>
        /// The name of this input, and the least numbers of shapes, walls and lines a drawing
        /// needs before an input is built from it.</summary>
        public string Name;
        public static int minVertrices = 1;
        public static int minWall = 1;
        public static int minLines = 1;

        #region Material Property and other Parameters
        /// <summary>
        /// The unit system. kip-in or mm-kN</summary>
        public string unitSystem;  

        /// <summary>
        /// Concrete ultimate compressive strength.</summary>
        public double fc;         

        /// <summary>
        /// Average stress factor used for calcualting area under stress 
        /// diagram.</summary>
        public double aveStress;   
        
        /// <summary>
        /// Rectangle ratio factor for calculating compressive stress 
        /// resultant. </summary>
        public double beta1;

        /// <summary>
        /// Contributed by sectins taken from <see cref="PSPMInput.ShapeCut"/>
        /// including the cutting plane.</summary>
        public double concStrain;
        
        /// <summary>
        /// Choose ACI default or tied; spried in field or square spiral 
        /// confinement, and the number of longitudinal bars. </summary>
        /// <remarks>
        /// The class <see cref="Confinement_ReductionFactor"/> is used. </remarks>
        public string confinement;

        /// <summary>
        /// Resistance reduction factor for tension. </summary>
        public double phi_Tension;

        /// <summary>
        /// Resistance reduction factor for compression. </summary>
        public double phi_Comp;        

        /// <summary>
        /// <remarks>To reduce the unconvergence for some boundary cases.
        /// Given a maximum percentage (of total length in a certain 
        /// direction). If the plane gets to that
        /// point, the plane stops rotating unless the host method specified
        /// routine.
        /// </remarks></summary>
        public double cutoff;

        /// <summary>
        /// If need to prestress the section. </summary>
        public bool inputSecPrestress;

        /// <summary>
        /// A given section prestress. </summary>
        public double sectionPrestress;

        /// <summary>
        /// Allowable strand tension expressed as strain. Generally it should be
        /// only based on 80% of Grade 270 strand. </summary>
        public double strandStrain;                 

        /// <summary>
        /// Use build-in strand curve. </summary>
        public bool use_built_in_strand;
             
        /// <summary>
        /// Own strain-stress curve is allowed in this routine. </summary>
        /// <remarks> 
        /// This was not included in the VB macros. </remarks>
        public List<TPoint> strainStress;           

        /// <summary>
        /// Do not consider the stability issues. </summary>
        public bool input_slenderness_directly; 

        /// <summary>
        /// Input the ratio of KL/r.
        /// </summary>
        /// <remarks>
        /// Now only the strong direction. Do just one.
        /// </remarks>
        public double directSlenderness;

        /// <summary>
        /// Input the Effective length factor, K. </summary>
        /// <remarks> 
        /// Conservatively, Kx and Ky are uniformly equal to K;
        /// Second order effect considered in terms of PDelta and P_small delta
        /// </remarks>
        public double effective_length_factor;      
        
        /// <summary>
        /// Input the unsupported length of the compression members, L. </summary>
        /// <remarks>
        /// Now only the strong direction. Do just one.
        /// </remarks>
        public double unsupported_length;           



        #endregion Material Property 

        #region Constructor

        /// <summary>
        /// Non-parameter constructor</summary>
        public PSPMInput()
        {
            // The lists start out empty, so an export before anything is added writes only headers
            // and does not fail on null.
            this.shapes = new List<ShapeInput>();   
            this.bars = new List<BarInput>();
            this.loads = new List<LoadInput>();
            strainStress = new List<TPoint>();
        }
        #endregion

        #region IO

        /// <summary>
        /// Export the input
        /// </summary>
        /// <param name="folderPath">The path</param>
        /// <remarks>
        /// Four files will be exported: Shape.txt, Bar.txt, Load.txt, Parameters.txt</remarks>
        public void Export_PSPMInput(String folderPath)
        {
            // Each export below checks for and creates the folder itself. The order here only
            // decides which file is written first, and any one of them can also be called alone.
            this.Export_ShapeInput(folderPath);
            this.Export_BarInput(folderPath);
            this.Export_LoadInput(folderPath);
            this.Export_Parameters(folderPath);

        }

        /// <summary>
        /// To write the basic shape information into .txt file
        /// </summary>
        /// <param name="folderPath">The path of destination</param>
        public void Export_ShapeInput(String folderPath)
        {
            if (!Directory.Exists(folderPath))
            {
                // CreateDirectory also creates any missing parent folders in the path.
                DirectoryInfo di = Directory.CreateDirectory(folderPath);
            }

            string path = Path.Combine(folderPath, "Shape.txt");
            // StreamWriter without the append flag replaces an existing Shape.txt. A second export
            // with fewer shapes leaves no old blocks behind.
            TextWriter tw = new StreamWriter(path);
            // One block per shape, in list order. An empty list gives an empty file rather than an
            // error.
            foreach (ShapeInput si in shapes)
            {
                tw.WriteLine("// shape name: {0}", si.shapeName);
                // A bool is written as "True" or "False".
                tw.WriteLine("// shape is void: {0}", si.isVoid);
                // Vertices are written in stored order, with none added or removed. The block is
                // closed by the "*END, PERSONAL" marker.
                tw.WriteLine("*SPOINTS PERSONAL");
                foreach (TPoint pt in si.vertices)
                {
                    // Doubles are formatted with the invariant culture, so the decimal point never
                    // mixes with the comma that separates the values.
                    tw.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}, {1}", pt.X, pt.Y));
                }
                tw.WriteLine("*END, PERSONAL");
            }

            tw.Flush();
            tw.Close();
        }

        /// <summary>
        /// To write the basic bar information into .txt file
        /// </summary>
        /// <param name="folderPath">The path of destination</param>
        public void Export_BarInput(String folderPath)
        {
            if (!Directory.Exists(folderPath))
            {
                DirectoryInfo di = Directory.CreateDirectory(folderPath);
            }

            string path = Path.Combine(folderPath, "Bar.txt");
            TextWriter tw = new StreamWriter(path);
            // The header is written even when the list is empty. Unlike the shape and strand-curve
            // blocks, this block has no end marker.
            tw.WriteLine("*RBAR RPS");
            foreach (BarInput bi in bars)
            {
                // One line per bar, in the order name, x, y, area.
                tw.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}, {1}, {2}, {3}", bi.barName, bi.x, bi.y, bi.barArea));
            }

            tw.Flush();
            tw.Close();
        }

        /// <summary>
        /// To write the loading information into .txt file
        /// </summary>
        /// <param name="folderPath">The path of destination</param>
        public void Export_LoadInput(String folderPath)
        {
            if (!Directory.Exists(folderPath))
            {
                DirectoryInfo di = Directory.CreateDirectory(folderPath);
            }

            string path = Path.Combine(folderPath, "Load.txt");
            TextWriter tw = new StreamWriter(path);

            // The header is written even when there are no loads.
            tw.WriteLine("*SPOINTS MC");

            foreach (LoadInput li in loads)
            {
                // Only Pu and Mu are written; Mu_x and Mu_y are not in the file. Pu is positive in
                // tension.
                tw.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}, {1}", li.Pu, li.Mu));
            }

            tw.Flush();
            tw.Close();

        }

        /// <summary>
        /// To write parameters in .txt file
        /// </summary>
        /// <param name="folderPath">The path of destination</param>
        public void Export_Parameters(String folderPath)
        {
            if (!Directory.Exists(folderPath))
            {
                DirectoryInfo di = Directory.CreateDirectory(folderPath);
            }

            string path = Path.Combine(folderPath, "Parameters.txt");
            // Replaces any existing Parameters.txt.
            TextWriter tw = new StreamWriter(path);

            tw.WriteLine("unitSystem = {0}", this.unitSystem);
            tw.WriteLine("fc = {0}", this.fc);
            
            tw.WriteLine("aveStress = {0}", this.aveStress);
            
            tw.WriteLine("beta1 = {0}", this.beta1);
            
            tw.WriteLine("concStrain = {0}", this.concStrain);
            
            tw.WriteLine("confinement = {0}", this.confinement);
            
            tw.WriteLine("phi_Tension = {0}", this.phi_Tension);
            
            tw.WriteLine("phi_Comp = {0}", this.phi_Comp);
            
            tw.WriteLine("cutoff = {0}", this.cutoff);    // To reduce the unconvergence for some boundary cases.

            

            // Only one of the two prestress inputs is written, chosen by the flag. The other value
            // is left out of the file even if it was set.
            if (this.inputSecPrestress)
            {

                tw.WriteLine("sectionPrestress = {0}", this.sectionPrestress);
            }
            else
            {
                tw.WriteLine("strandStrain = {0}", this.strandStrain);
            }
            
            // Likewise, either KL/r is written directly, or K and L are written instead, never
            // both.
            if (input_slenderness_directly)
            {
                tw.WriteLine("directSlenderness = {0}", directSlenderness);
            }
            else
            {
                tw.WriteLine("effective_length_factor = {0}", this.effective_length_factor);
                tw.WriteLine("unsupported_length = {0}", this.unsupported_length);
            }


            List<TPoint> stresses = new List<TPoint>();
            string tmpStr;
            // When the built-in curve is chosen, it is written in place of strainStress. The
            // user's list stays in memory but does not reach the file.
            if (this.use_built_in_strand)
            {
                stresses = Analyze.Get_Built_in_Strand();
                tmpStr = "strandStress = HOT-ROLLED STRAND 270";
            }
            else
            {
                stresses = this.strainStress;
                tmpStr = "strandStress = ";
            }
            
            
            tw.WriteLine(tmpStr);
            // The curve block closes with the same end marker as the shape blocks, with one x, y
            // pair per point. An empty curve writes only the two markers.
            tw.WriteLine("*SPOINTS SS");
            foreach (TPoint pt in stresses)
            {
                tw.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}, {1}", pt.X, pt.Y));
            }
            tw.WriteLine("*END, PERSONAL");

            tw.Flush();
            tw.Close();
        }

        #endregion
    }


    /// <summary>
    /// Input for loadings: axial and bending.
    /// </summary>
    public class LoadInput
    {
        #region Fields
        #region Basic

        /// <summary>
        /// Axial force. Positive in tension </summary>
        public double Pu;

        /// <summary>
        /// If the column is bending in single curvature, Mu is the max of the 
        /// end moments and acts as the positive primary moment, Mt,computed by 
        /// first-order elastic frame analysis.
        /// If the column is bending in double curvature, Mu is the algebraic 
        /// sum of both ends. If neither end bends, it is 0. Mu_x >10 and Mu_y >0 *(SDGCOL)*</summary>
        /// <seealso cref="Compute_Amplification_Factor.cs"/> 
        public double Mu;

        /// <summary>
        /// Specifically for biaxial bending analysis.
        /// It should equal to the amplified second order moment 
        /// PLUS the primary moment</summary>
        public double Mu_x;

        /// <summary>
        /// Specifically for biaxial bending analysis.
        /// It should equal to the amplified second order moment 
        /// PLUS the primary moment</summary>
        public double Mu_y;

        #endregion
        #endregion

        #region Constructors
        /// <summary>
        /// Pu, Mu, Mu_x and Mu_y all stay 0 until set.
        /// </summary>
        public LoadInput()
        { }

        /// <summary>
        /// Arguments come in the order Pu, Mu, Mu_x, Mu_y. All are doubles, so swapped arguments
        /// still compile.
        /// </summary>
        public LoadInput(double Pu, double Mu, double Mu_x, double Mu_y)
        {
            this.Pu = Pu;
            this.Mu = Mu;
            this.Mu_x = Mu_x;
            this.Mu_y = Mu_y;
        }
        #endregion
    }
}
