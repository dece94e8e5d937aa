/*
 * Computes the greatest common divisor of two integers by repeated remainders.
 */
namespace LorlaLia.Measurements.Maths
{
    public static class MathExtra
    {
        public static int Euclid(int firstNumber, int secondNumber)
        {
            //Euclid's algorithm (https://en.wikipedia.org/wiki/Euclidean_algorithm)

            int r = 0;

            int a = firstNumber;
            int b = secondNumber;

            if (firstNumber > secondNumber)
            {
                a = secondNumber;
                b = firstNumber;
            }

            // For 12 and 18 the pairs run 12,18 then 18,12 then 12,6, and 6 is returned because
            // 12%6 is 0; a zero argument yields the other number, and two zeros yield 0.
            while (b != 0)
            {
                r = a%b;
                a = b;

                if (r == 0)
                {
                    return b;
                }

                b = r;
            }

            return r;
        }
    }
}
