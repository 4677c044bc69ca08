/*
 * Three integer helpers: the larger of two numbers, an age test at 18 or over, and clamping into a
 * range.
 */
namespace Sample
{
    public class Calculator
    {
        public int Max(int a, int b)
        {
            return a > b ? a : b;
        }

        public bool IsAdult(int age)
        {
            return age >= 18;
        }

        public int Clamp(int value, int low, int high)
        {
            // The low bound is tested first, so with low above high Clamp(5, 10, 0) returns 10.
            if (value < low)
                return low;
            if (value > high)
                return high;
            return value;
        }
    }
}
