/*
 * Converts CAD-side shape and bar records into the calculation's ShapeInput and BarInput types,
 * copying each value across.
 */
using EvvaViadll;
using PSPMCalc;
using System;

namespace EvvaVia
{
	public static class OutputDataBridge
	{
		public static ShapeInput Convert(CadShapeInput shape)
		{
			ShapeInput shape2 = new ShapeInput();
			shape2.isVoid = shape.isVoid;
			shape2.shapeName = shape.shapeName;
			// Each vertex becomes a new TPoint with the same X and Y, kept in the same order.
			foreach (MapPoint item in shape.vertices)
			{
				shape2.vertices.Add(new TPoint(item.X, item.Y));
			}
			return shape2;
		}

		public static BarInput Convert(CadBarInput bar)
		{
			return new BarInput(bar.barName, bar.barArea, bar.x, bar.y);
		}
	}
}
