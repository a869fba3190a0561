/*
 * Holds settable inputs for a section analysis: concrete strength and limit, two phi factors, a
 * cutoff factor, average stress, beta1, strand strain, effective stress, a flag and a StrainCurve
 * of material data. Every property reads and writes its backing field directly, with no validation
 * or derived values, so any range checks fall to the callers that fill or read it.
 */
using System.Collections.Generic;
namespace App
{
  public class SectionParameters
  {
    private double _concStr;
    private double _concLimit;
    private double _phiFlex;
    private double _phiComp;
    private double _cutoffFactor;
    private double _aveStress;
    private double _beta1;
    private bool _inputSecPrestress;
    private double _strandStrain;
    private double _effStress;
    private StrainCurve _materialData;
    
    /// <summary>
    /// Starts MaterialData as a StrainCurve over an empty list of key-value pairs with a null
    /// second argument, so a new instance never returns null from MaterialData unless a caller
    /// later assigns null.
    /// </summary>
    public SectionParameters() {
      this._materialData = new StrainCurve(new List<KeyValuePair<double, double>>(), null);
    }
    
    public double concStr {
      get {
        return this._concStr;
      }
      set {
        this._concStr = value;
      }
    }
    
    public double concLimit {
      get {
        return this._concLimit;
      }
      set {
        this._concLimit = value;
      }
    }
    
    public double phiFlex {
      get {
        return this._phiFlex;
      }
      set {
        this._phiFlex = value;
      }
    }
    
    public double phiComp {
      get {
        return this._phiComp;
      }
      set {
        this._phiComp = value;
      }
    }
    
    public double cutoffFactor {
      get {
        return this._cutoffFactor;
      }
      set {
        this._cutoffFactor = value;
      }
    }
    
    public double aveStress {
      get {
        return this._aveStress;
      }
      set {
        this._aveStress = value;
      }
    }
    
    public double beta1 {
      get {
        return this._beta1;
      }
      set {
        this._beta1 = value;
      }
    }
    
    /// <summary>
    /// Stored as given; nothing in this class reads the flag to change another value.
    /// </summary>
    public bool inputSecPrestress {
      get {
        return this._inputSecPrestress;
      }
      set {
        this._inputSecPrestress = value;
      }
    }
    
    public double strandStrain {
      get {
        return this._strandStrain;
      }
      set {
        this._strandStrain = value;
      }
    }
    
    public double effStress {
      get {
        return this._effStress;
      }
      set {
        this._effStress = value;
      }
    }
    
    public StrainCurve MaterialData {
      get {
        return this._materialData;
      }
      set {
        this._materialData = value;
      }
    }
  }
}
