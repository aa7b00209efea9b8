using System;
using System.Numerics;

namespace Garvebex
{
	public static class Program
	{
		// Garvebex <threads> [number]: factors the number, or Statical.cislo, on the grid and prints the progress
		public static void Main(string[] args)
		{
			if (args.Length > 1)
				Statical.max = BigInteger.Parse(args[1]);
			Statical.StartGrid(ulong.Parse(args[0]));
			Console.Write(Statical.progress);
		}
	}
}
