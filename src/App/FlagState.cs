/*
 * Wraps one boolean fixed at construction and exposes it read-only within the assembly.
 */
namespace App
{
    class FlagState : FlagBase
    {
        readonly bool value;
        internal FlagState(bool value)
        {
            this.value = value;
        }
        internal bool Value
        {
            get
            {
                return this.value;
            }
        }
    }
}
