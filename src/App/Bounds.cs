/*
 * Plain data holders: Bounds is a rectangle given by position and size, Group is a named,
 * flaggable list of Points, and FailureEventArgs reports a failed ToggleState2 with its exception
 * and timing.
 */
namespace App
{
    public class Bounds
    {
        public double Left;
        public double Top;
        public double Width;
        public double Height;
        /// <summary>
        /// All four fields stay at 0.
        /// </summary>
        public Bounds()
        {

        }
        /// <summary>
        /// Values are stored as given, and a negative Width or Height is not rejected.
        /// </summary>
        public Bounds(double Left, double Top, double Width, double Height)
        {
            this.Left = Left;
            this.Top = Top;
            this.Width = Width;
            this.Height = Height;
        }
    }
    public class Group
    {
        public string Name;
        public bool IsActive = false;
        public System.Collections.Generic.List<Point> Children;
        /// <summary>
        /// Children starts empty, so callers can add to it without a null check.
        /// </summary>
        public Group()
        {
            this.Children = new System.Collections.Generic.List<Point>();
        }
        public Group(string Name, bool IsActive, System.Collections.Generic.List<Point> Children)
        {
            this.Name = Name;
            this.IsActive = IsActive;
            this.Children = new System.Collections.Generic.List<Point>();
            // Keeps the caller's list itself, so both share later changes; a null argument leaves
            // Children null.
            this.Children = Children;
        }
    }
    internal class FailureEventArgs : System.EventArgs
    {
        internal ToggleState2 OperationRef;
        internal System.Exception Fault;
        internal System.DateTime StartedAt;
        internal System.DateTime EndedAt;
        /// <summary>
        /// Only code in this assembly can create it and set the fields, and StartedAt and EndedAt
        /// have no public property.
        /// </summary>
        internal FailureEventArgs()
        {
        }
        public ToggleState2 Operation
        {
            get
            {
                return OperationRef;
            }
        }
        public System.Exception Error
        {
            get
            {
                return Fault;
            }
        }
    }
}
