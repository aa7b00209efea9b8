using System.Numerics;
using Xunit;

namespace Garvebex.Tests
{
    // Statical is static and its progress grows across runs, so every test stays in this one class.
    public class StaticalTests
    {
        static string Run(string number, ulong threads)
        {
            int before = Statical.progress.Length;
            Statical.max = BigInteger.Parse(number);
            Statical.StartGrid(threads);
            return Statical.progress.ToString(before, Statical.progress.Length - before);
        }

        [Fact]
        public void FactorsEachIntervalOnTheGridAndPrunesTheList()
        {
            string output = Run("3465", 3);

            Assert.Contains("interval 0 - 19\n", output);
            Assert.Contains("interval 20 - 39\n", output);
            Assert.Contains("interval 40 - 58\n", output);
            Assert.Contains("Z intervalu 20-39 je faktorizacia: 21, 33, \n", output);
            Assert.Contains("Z intervalu 40-58 je faktorizacia: 45, \n", output);
            Assert.Contains("Statical.factors:\n3, 3, 5, 7, 11, \n", output);
            Assert.EndsWith("Application Finished!\n", output);
        }
    }
}
