using System;
using System.Collections;
using System.Text;
using Alchemi.Core.Owner;
using System.Numerics;

namespace Garvebex
{
	public static class Statical
	{
		public static GApplication App;
		public static string cislo="74037563479561712828046796097429573142593188889231289084936232638972765034028266276891996419625117843995894330502127585370118968098286733173273108930900552505116877063299072396380786710086096962537934650563796359";
		public static BigInteger max = BigInteger.Parse(cislo);
		public static ArrayList results=new ArrayList();
		public static ArrayList results2= new ArrayList();
		public static ArrayList factors= new ArrayList();
		public static bool started=false;
		public static StringBuilder progress = new StringBuilder("Aplikacia");
		public static bool changed=false;
		public static DateTime StartTime;

		// the integer square root: the largest r with r*r <= n
		public static BigInteger sqrt(this BigInteger n)
		{
			BigInteger r = n, next = (n + 1) / 2;
			while (next < r)
			{
				r = next;
				next = (r + n / r) / 2;
			}
			return r;
		}

		public static void StartGrid(ulong threadcount)
		{
			started=true;
			Initialize();
			if (App == null) return;

			BigInteger range, num = 0, increment;

			// use the root of the number as the maximum check value
			range = max.sqrt();

			// calulate the range of values to give each thread
			increment = range / threadcount;

			// for each thread, give it a range of values to check and add it to the grid
			while (num <= range)
			{
				BigInteger intS = num;
				BigInteger intE = num + increment;
				// The last interval is clamped to the square root; when threadcount exceeds it,
				// increment is zero and each worker gets a single value.
				if (intE > range) intE = range;
				
				progress.AppendFormat("Creating a grid thread to check the interval {0} - {1}",intS,intE);
				progress.AppendLine();
				changed=true;

				App.Threads.Add(new FactorChecker(max, intS, intE));
				// Adding one before the increment makes the next interval start just past intE, so
				// neighbouring intervals do not share an endpoint.
				num++;
				num += increment;
			}

			App.Start();
		}

		private static void Initialize()
		{
			try
			{
				// A failed connection is logged and leaves App null, so StartGrid adds no threads.
				GConnection connection = new GConnection("localhost",9000,"user","user");
				StartTime=DateTime.Now;
				App = new GApplication (connection);
				App.ApplicationName = "Number Factorization";
				App.Manifest.Add(new ModuleDependency (typeof(FactorChecker).Module));
				App.ThreadFinish += new GThreadFinish (ThreadFinished);
				App.ApplicationFinish+=new GApplicationFinish(ApplicationFinished);
			}
			catch(Exception e)
			{
				App = null;
				progress.AppendLine("Error: "+e.Message);
				changed=true;
			}
		}

		private static void ApplicationFinished ()
		{
			if(factors.Count!=0)
			{
				for (int i = factors.Count-1; i >= 0; i--)
				{
					for(int k=factors.Count-1;k>=0;k--)
					{
						// Equal values, factors[i] itself included, are skipped here, so a repeated
						// factor keeps its count.
						if ((BigInteger)factors[k]==(BigInteger)factors[i]) continue;
					
						// A factor divisible by any other listed factor is dropped, in whatever order the
						// threads finished; only factors with no smaller listed divisor are reported.
						if (((BigInteger)factors[i])%((BigInteger)factors[k])==0)
						{
							factors.Remove(factors [i]);
							// Setting i to the new Count restarts the scan from the last element
							// after a removal, since the list has shifted.
							i=factors.Count;
							break;
						}
						
					}
					
				}	
			}

			progress.AppendLine();
			progress.AppendLine("These are the Statical.results - Statical.factors:");
			
			for(int i=0;i<factors.Count;i++)
			{
				progress.AppendFormat("{0}, ",factors[i]);
			}
			progress.AppendLine();
			progress.AppendFormat("Factors found: some (kind of). Total time taken : {0}", DateTime.Now-StartTime);
			progress.AppendLine();
			progress.AppendLine("Application Finished!");
			changed=true;
			// Cleared after printing so a later run starts with an empty list.
			factors.Clear();
		}

		private static void CheckResults(int probe)
		{
			int[] res=(int[])results2.ToArray(typeof(System.Int32));
			for(int i=0;i<res.Length;i++)
			{
				if ((res[i])%(probe)!=0)
				{
					results2.Add(probe);
				}
			}
		}
        
		private static void ThreadFinished(GThread thread)
		{
			FactorChecker f = (FactorChecker) thread;
			progress.AppendFormat("Z intervalu {0}-{1} je faktorizacia: ", f.intStart,f.intEnd);
			foreach (object o in f.factors)
			    {
					// Every worker reports 1 as a factor, so it is filtered out before merging.
					if ((BigInteger)o!=1)
						factors.Add(o);
				}
			for (int i=0;i<f.factors.Count;i++)
			{
				if ((BigInteger)f.factors[i]==1)
					continue;
				progress.AppendFormat("{0}, ",f.factors[i]);
			}
			progress.AppendLine("");
			changed=true;
		}
    }
}
