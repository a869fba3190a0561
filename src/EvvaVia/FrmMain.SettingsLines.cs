/*
 * Gathers the calculation inputs from the child input forms into an ordered list of text lines and
 * passes it to SaveLinesToFile, after writing the loads table through its own call. No keys are
 * stored, so each value is identified only by its position in the list. PointsToText and
 * ParsePoints turn a point list into a flat "x,y," string and back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using PSPMCalc;
using Singletons;


namespace EvvaVia
{
	public partial class FrmMain : Form
	{
		private String PointsToText(List<TPoint> points)
		{
			String Result;
			// A null list or one with fewer than three points gives resource string 5680 instead
			// of coordinates.
			if (points == null || points.Count < 3)
			{
				Result = ResourceStrings.Get(5680);
			}
			else
			{
				String text = "";
				foreach (TPoint point in points)
				{
					// Each point adds "x,y,", so (1,2),(3,4) becomes "1,2,3,4," with a trailing
					// comma.
					text = String.Concat(text, point.X.ToString(), ",", point.Y.ToString(), ",");
				}
				Result = text;
			}
			return Result;
		}

		private List<TPoint> ParsePoints(String pointsText)
		{
			List<TPoint> list = new List<TPoint>();
			String text = pointsText;
			Char[] array = new Char[1];
			array[0] = ',';
			// RemoveEmptyEntries drops the empty piece left by PointsToText's trailing comma.
			String[] array2 = text.Split(array, StringSplitOptions.RemoveEmptyEntries);
			if (array2.Length < 2)
			{
				return list;
			}
			int num = 0;
			// Values are taken in pairs; an odd count leaves the last one unused, so "1,2,3" gives
			// only (1,2).
			while (num < array2.Length - 1)
			{
				Double x = Convert.ToDouble(array2[num]);
				Double y = Convert.ToDouble(array2[num + 1]);
				list.Add(new TPoint(x, y));
				num += 2;
			}
			return list;
		}

		private void SaveInputs()
		{
			DataTable loadsTable = this.loadsForm.LoadsTable;
			if (loadsTable != null)
			{
				this.SaveTableToFile(loadsTable);
			}
			List<String> list = new List<String>();
			list.Add(this.resistanceFactorsForm.InputResistanceFactors.confinement);
			list.Add(this.resistanceFactorsForm.InputResistanceFactors.phi_Tension.ToString());
			list.Add(this.resistanceFactorsForm.InputResistanceFactors.phi_Comp.ToString());
			list.Add(this.resistanceFactorsForm.InputResistanceFactors.cutoff.ToString());
			list.Add(this.materialForm.InputMaterial.Fc.ToString());
			list.Add(this.materialForm.InputMaterial.AveStress.ToString());
			list.Add(this.materialForm.InputMaterial.Beta1.ToString());
			list.Add(this.materialForm.InputMaterial.ConcStrain.ToString());
			list.Add(this.materialForm.InputMaterial.IsAutoAveStress.ToString());
			list.Add(this.materialForm.InputMaterial.IsAutoBeta1.ToString());
			list.Add(this.strandForm.InputStrand.inputSecPrestress.ToString());
			list.Add(this.strandForm.InputStrand.sectionPrestress.ToString());
			// The whole strain-stress curve occupies a single line.
			list.Add(this.PointsToText(this.strandForm.InputStrand.strainStress));
			list.Add(this.strandForm.InputStrand.strandStrain.ToString());
			list.Add(this.strandForm.InputStrand.use_built_in_strand.ToString());
			list.Add(this.slendernessForm.Input.unsupported_length.ToString());
			list.Add(this.slendernessForm.Input.effective_length_factor.ToString());
			list.Add(this.slendernessForm.Input.input_slenderness_directly.ToString());
			list.Add(this.slendernessForm.Input.directSlenderness.ToString());
			this.SaveLinesToFile(list);
		}
	}
}
