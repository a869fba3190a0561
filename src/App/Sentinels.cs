/*
 * Declares status, priority, severity and toggle enums, a Permissions bit-flag set, an event
 * delegate, and sealed sentinel classes that each expose static readonly fields typed as the class
 * itself.
 */
namespace App
{
    enum ItemStatus
    {
        /// <summary>
        /// Pending is member 0, so it is the value of an unassigned ItemStatus.
        /// </summary>
        Pending,
        Active,
        Closed,
    }
    sealed class ZeroSentinel
    {
        internal static readonly ZeroSentinel Instance;
    }
    sealed class UnitSentinel
    {
        internal static readonly UnitSentinel Instance;
    }
    sealed class EmptySentinel
    {
        internal static readonly EmptySentinel Instance;
    }
    sealed class ProtectedSentinel
    {
        /// <summary>
        /// The class is sealed, so no subclass can exist, and protected internal grants no more
        /// access than internal.
        /// </summary>
        protected internal static readonly ProtectedSentinel Default;
    }
    sealed class TokenSentinel
    {
        internal static readonly TokenSentinel Instance;
    }
    sealed class MarkerSentinel
    {
        internal static readonly MarkerSentinel Instance;
    }
    sealed class FlagSentinel
    {
        internal static readonly FlagSentinel Instance;
    }
    sealed class ResultSentinel
    {
        internal static readonly ResultSentinel Instance;
    }
    sealed class CacheSentinel
    {
        internal static readonly CacheSentinel Instance;
        protected internal static readonly CacheSentinel Default;
    }
    sealed class OwnerSentinel
    {
        protected internal static readonly OwnerSentinel Default;
    }
    sealed class GroupSentinel
    {
        internal static readonly GroupSentinel Instance;
        protected internal static readonly GroupSentinel Default;
    }
    public enum Priority
    {
        /// <summary>
        /// Members count up from 0, so Critical is 3 and comparisons follow declaration order.
        /// </summary>
        Low,
        Normal,
        High,
        Critical,
    }
    sealed class StateSentinel
    {
        internal static readonly StateSentinel Instance;
    }
    delegate void ItemEventHandler(object sender, FailureEventArgs e);
    sealed class HandleSentinel
    {
        protected internal static readonly HandleSentinel Default;
    }
    sealed class KeySentinel
    {
        protected internal static readonly KeySentinel Default;
    }
    public enum ToggleState4
    {
        /// <summary>
        /// Off is 0, the default ToggleState4.
        /// </summary>
        Off,
        On,
    }
    sealed class ValueSentinel
    {
        protected internal static readonly ValueSentinel Default;
    }
    enum Severity
    {
        Low,
        Medium,
        High,
    }
    [System.Flags]
    enum Permissions
    {
        /// <summary>
        /// None is 0, so HasFlag(None) is true for every value.
        /// </summary>
        None = 0,
        Read = 1,
        Write = 2,
        Execute = 4,
        Delete = 8,
        Create = 16,
        Modify = 32,
        Share = 64,
        /// <summary>
        /// 1+2+4+8+16+32+64 is 127, so All sets all seven single flags; Read | Write gives 3.
        /// </summary>
        All = 127,
    }
}
