using System;

namespace AssemblyCSharp
{
	public class SettingsBO
	{
		/// <summary>
		/// The types of ActionButton requests a lobby button sends.
		/// </summary>
		public static class ActionType
		{
			public const int CollectGift = 19;
		}
	}
}
