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

        // an even number (its 2s listed once, by the first checker), a perfect square (the root exact
        // and repeated), more threads than the root (single-value intervals) and zero (no endless
        // division by 2)
        [Theory]
        [InlineData("12", 2, "Z intervalu 2-3 je faktorizacia: 3, \n", "2, 2, 3, \n")]
        [InlineData("49", 1, "Z intervalu 0-7 je faktorizacia: 7, 7, \n", "7, 7, \n")]
        [InlineData("9", 10, "Z intervalu 2-2 je faktorizacia: \n", "3, 3, \n")]
        [InlineData("0", 2, "Z intervalu 0-0 je faktorizacia: \n", "\n")]
        public void FinishesWithTheFactorsOfEdgeNumbers(string number, ulong threads, string interval, string list)
        {
            string output = Run(number, threads);

            Assert.Contains(interval, output);
            Assert.Contains("Statical.factors:\n" + list, output);
            Assert.EndsWith("Application Finished!\n", output);
        }
    }
}
