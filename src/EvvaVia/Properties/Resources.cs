using System.Drawing;

namespace EvvaVia.Properties
{
    /// <summary>
    /// Images of the program. The art is missing, so each is a blank placeholder made in code.
    /// </summary>
    public static class Resources
    {
        /// <summary>
        /// The picture of the About window: a blank 32 x 32 bitmap, new on each call.
        /// </summary>
        public static Image pigGif
        {
            get { return new Bitmap(32, 32); }
        }
    }
}
