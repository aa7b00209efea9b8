using System;
using System.Collections;
using Alchemi.Core.Owner;
using System.Numerics;

namespace Garvebex 
{
    [Serializable]
    public class FactorChecker : Alchemi.Core.Owner.GThread
    {
        public BigInteger Candidate;
        public BigInteger intStart, intEnd;

        public ArrayList factors = new ArrayList();

        public FactorChecker(BigInteger candidate, BigInteger intervalStart, BigInteger intervalEnd)
        {
            Candidate = candidate;
            intStart = intervalStart;
            intEnd = intervalEnd;
        }

        public override void Start()
        {
            // The zero check prevents an endless loop, since 0 % 2 is always 0. Every checker divides
            // out the 2s, but only the first interval's checker reports them, so they are listed once.
            while (Candidate != 0 && (Candidate % 2) == 0)
            {
                if (intStart == 0)
                    factors.Add((BigInteger)2);
                Candidate /= 2;
            }

            for (BigInteger i = intStart; i <= intEnd; i += 2)
            {
                // Only an even start reaches here; later steps stay odd. A single even value has no
                // odd value to test; the next one belongs to the next interval.
                if ((i % 2) == 0)
                    i++;
                if (i > intEnd)
                    break;

                if (i != 0)
                {
                    if ((Candidate % i) == 0)
                    {
                        factors.Add(i);
                        Candidate /= i;

                        // Step back so the += 2 retests this divisor for repeated factors; 1
                        // always divides, so it is not retried.
                        if (i != 1)
                            i -= 2;
                    }
                }
             }
        }
    }
}
