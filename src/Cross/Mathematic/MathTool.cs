namespace Brimeto.Ems.Cross.Mathematic
{
    [Code(Developers.Ryan)]
    public static class MathTool
    {
        /// <summary>
        /// The remainder of value by modulus, taken into [0, modulus): -30 mod 360 gives 330.
        /// </summary>
        public static double ModPositive(double value, double modulus)
        {
            double result = value % modulus;
            return result < 0 ? result + modulus : result;
        }
    }
}
