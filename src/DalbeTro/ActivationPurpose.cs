/*
 * Defines a fixed set of activation purposes, each holding an internal code and one or more
 * display names. Values yields them in a fixed order. Parse maps a user string back to one of them
 * by checking the slash-joined display form and then each single name.
 */
using System.Collections.Generic;

namespace DalbeTro
{
	public class ActivationPurpose
	{
		public static readonly ActivationPurpose PRODUCTION = new ActivationPurpose("PRODUCTION", new string[] { "Production" });
		public static readonly ActivationPurpose FAIL_OVER = new ActivationPurpose("DR", new string[] { "FailOver", "DR" });
		public static readonly ActivationPurpose TEST = new ActivationPurpose("QA", new string[] { "Test", "Staging", "QA" });
		public static readonly ActivationPurpose BUILD = new ActivationPurpose("BUILD", new string[] { "Build" });
		public static readonly ActivationPurpose DEVELOPMENT = new ActivationPurpose("DEV", new string[] { "Development" });

		public static IEnumerable<ActivationPurpose> Values
		{
			get
			{
				yield return PRODUCTION;
				yield return FAIL_OVER;
				yield return TEST;
				yield return BUILD;
				yield return DEVELOPMENT;
			}
		}

		public string InternalName;
		public string[] Names;

		private ActivationPurpose(string internalName, string[] names)
		{
			InternalName = internalName;
			Names = names;
		}

		/// <summary>
		/// Joins Names with "/", so TEST gives "Test/Staging/QA" and PRODUCTION gives "Production".
		/// </summary>
		public override string ToString()
		{
			string n = "";

			foreach(string s in Names)
			{
				if (!string.IsNullOrEmpty(n))
				{
					n += "/";
				}
				n += s;
			}

			return n;
		}

		/// <summary>
		/// Matching is exact and case-sensitive through CompareTo, and InternalName is never
		/// checked, so "DR" matches FAIL_OVER through its Names but "DEV" returns null. A null or
		/// unknown value also returns null.
		/// </summary>
		public static ActivationPurpose Parse(string value)
		{
			if (value != null)
			{
				foreach (ActivationPurpose p in ActivationPurpose.Values)
				{
					if (p.ToString().CompareTo(value) == 0)
					{
						return p;
					}

					foreach (string s in p.Names)
					{
						if (s.CompareTo(value) == 0)
						{
							return p;
						}
					}
				}
			}
			return null;
		}
	}
}
