namespace EvvaVia
{
    /// <summary>
    /// This object save the input data 
    /// </summary>
    public class InputSlenderness
    {
        /// <summary>
        /// Holds the slenderness input in one of two forms: a value given directly, or an effective
        /// length factor with an unbraced length.
        /// </summary>
        private bool _input_slenderness_directly;
        /// <summary>
        /// Indicate wheter the slenderness is input directly 
        /// </summary>
        public bool input_slenderness_directly
        {
            get { return _input_slenderness_directly; }
            set { _input_slenderness_directly = value; }
        }

        /// <summary>
        /// Meant for use when input_slenderness_directly is true.
        /// </summary>
        private double _directSlenderness;
        /// <summary>
        /// slenderness input 
        /// </summary>
        public double directSlenderness
        {
            get { return _directSlenderness; }
            set { _directSlenderness = value; }
        }

        /// <summary>
        /// Goes with unsupported_length when slenderness is not input directly.
        /// </summary>
        private double _effective_length_factor;
        /// <summary>
        /// 有效长度系数
        /// </summary>
        public double effective_length_factor
        {
            get { return _effective_length_factor; }
            set { _effective_length_factor = value; }
        }

        private double _unsupported_length;
        /// <summary>
        /// 构件无侧向支撑长度
        /// </summary>
        public double unsupported_length
        {
            get { return _unsupported_length; }
            set { _unsupported_length = value; }
        }
    }
}
