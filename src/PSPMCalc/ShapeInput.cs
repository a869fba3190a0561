/*
 * Holds a named shape's vertex list and an isVoid flag.
 */
using System.Collections.Generic;

namespace PSPMCalc
{
    public class ShapeInput
    {
        public string shapeName;
        public bool isVoid;
        public List<TPoint> vertices;

        public ShapeInput() 
        {
            // Starts with an empty list so vertices can be added directly.
            vertices = new List<TPoint>();
        }
        public ShapeInput(string shapeName, bool isVoid, List<TPoint> vertices)
        {
            this.shapeName = shapeName;
            this.isVoid = isVoid;
            this.vertices = new List<TPoint>();
            // This replaces the list just created, so the object shares the caller's list, and a
            // null argument leaves vertices null.
            this.vertices = vertices;
        }
  
    }
}
