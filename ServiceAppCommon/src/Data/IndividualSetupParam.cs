namespace ServiceApp.Common.Data
{
    /// <summary>
    /// ¶p[^ðÇíėŒßèf[^ðć]·é
    /// </summary>
    public class IndividualSetupParam
    {
        #region ----- o[ -----

        /// <summary>
        /// Stp[^
        /// </summary>
        private int _sharpnessPower;

        #region îñp[^

        /// <summary>
        /// DCp[^
        /// </summary>
        private int _dc;
        /// <summary>
        /// DMp[^
        /// </summary>
        private int _dm;
        /// <summary>
        /// DYp[^
        /// </summary>
        private int _dy;
        /// <summary>
        /// Cp[^
        /// </summary>
        private int _c;
        /// <summary>
        /// Mp[^
        /// </summary>
        private int _m;
        /// <summary>
        /// Yp[^
        /// </summary>
        private int _y;
        /// <summary>
        /// ÌMJp[^
        /// </summary>
        private int _blnC;
        /// <summary>
        /// ÌMMp[^
        /// </summary>
        private int _blnM;
        /// <summary>
        /// ÌMYp[^
        /// </summary>
        private int _blnY;

        #endregion îñp[^

        #region Lwp[^

        /// <summary>
        /// ï¶ßèČź
        /// </summary>
        private int _keyStepDc;
        /// <summary>
        /// Ĺ¶ßèČź
        /// </summary>
        private int _keyStepDm;
        /// <summary>
        /// èЧД«ßèČź
        /// </summary>
        private int _keyStepDy;
        /// <summary>
        /// êďßèČź
        /// </summary>
        private int _keyStepC;
        /// <summary>
        /// Ähï«ßèČź
        /// </summary>
        private int _keyStepM;
        /// <summary>
        /// Ä°Řß
        /// </summary>
        private int _keyStepY;

        #endregion
        #endregion

        #region ----- vpeB -----

        /// <summary>
        /// Stp[^
        /// </summary>
        public int SharpnessPower
        {
            // Plain holder for individual setup values. Every setter stores its value as given,
            // with no range check, and unset members read 0.
            get { return _sharpnessPower; }
            set { _sharpnessPower = value; }
        }

        #region îñp[^

        /// <summary>
        /// DCp[^
        /// </summary>
        public int Dc
        {
            // Dc through BlnY are nine independent values; setting one never adjusts another.
            get { return _dc; }
            set { _dc = value; }
        }
        /// <summary>
        /// DMp[^
        /// </summary>
        public int Dm
        {
            get { return _dm; }
            set { _dm = value; }
        }
        /// <summary>
        /// DYp[^
        /// </summary>
        public int Dy
        {
            get { return _dy; }
            set { _dy = value; }
        }
        /// <summary>
        /// Cp[^
        /// </summary>
        public int C
        {
            get { return _c; }
            set { _c = value; }
        }
        /// <summary>
        /// Mp[^
        /// </summary>
        public int M
        {
            get { return _m; }
            set { _m = value; }
        }
        /// <summary>
        /// Yp[^
        /// </summary>
        public int Y
        {
            get { return _y; }
            set { _y = value; }
        }
        /// <summary>
        /// ÌMJp[^
        /// </summary>
        public int BlnC
        {
            get { return _blnC; }
            set { _blnC = value; }
        }
        /// <summary>
        /// ÌMMp[^
        /// </summary>
        public int BlnM
        {
            get { return _blnM; }
            set { _blnM = value; }
        }
        /// <summary>
        /// ÌMYp[^
        /// </summary>
        public int BlnY
        {
            get { return _blnY; }
            set { _blnY = value; }
        }
        #endregion

        #region Lwp[^

        /// <summary>
        /// ï¶ßèČź
        /// </summary>
        public int KeyStepDc
        {
            // The key step values are likewise independent of the parameters above and are not
            // validated.
            get { return _keyStepDc; }
            set { _keyStepDc = value; }
        }
        /// <summary>
        /// Ĺ¶ßèČź
        /// </summary>
        public int KeyStepDm
        {
            get { return _keyStepDm; }
            set { _keyStepDm = value; }
        }
        /// <summary>
        /// èЧД«ßèČź
        /// </summary>
        public int KeyStepDy
        {
            get { return _keyStepDy; }
            set { _keyStepDy = value; }
        }
        /// <summary>
        /// êďßèČź
        /// </summary>
        public int KeyStepC
        {
            get { return _keyStepC; }
            set { _keyStepC = value; }
        }
        /// <summary>
        /// Ähï«ßèČź
        /// </summary>
        public int KeyStepM
        {
            get { return _keyStepM; }
            set { _keyStepM = value; }
        }
        /// <summary>
        /// Ä°ÔÙß
        /// </summary>
        public int KeyStepY
        {
            get { return _keyStepY; }
            set { _keyStepY = value; }
        }

        #endregion

        #endregion
    }
}
