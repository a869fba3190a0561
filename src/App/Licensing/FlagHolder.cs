namespace App.Licensing
{
    /// <summary>
    /// Holds one boolean fixed at construction and exposes it read-only through Flag, adding
    /// nothing else to NumericBase.
    /// </summary>
    internal class FlagHolder : NumericBase
    {
        private readonly bool flag;

        internal FlagHolder(bool flag) : base()
        {
            this.flag = flag;
        }

        internal bool Flag
        {
            get
            {
                return this.flag;
            }
        }
    }
}
