using System;

namespace Issues
{
	/// <summary>
	/// Animal.
	/// </summary>
	[Serializable]
	public class Animal
	{
		/// <summary>
		/// Name.
		/// </summary>
		public string Name;

		/// <summary>
		/// Weight.
		/// </summary>
		public float Weight;

		/// <summary>
		/// Age.
		/// </summary>
		public int Age;
	}
}
