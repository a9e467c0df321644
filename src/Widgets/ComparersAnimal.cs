using System.Collections.Generic;
using UIWidgets;

namespace Issues.Widgets
{
	/// <summary>
	/// Sort fields.
	/// </summary>
	public enum ComparersFieldsAnimal
	{
		/// <summary>
		/// Not sort.
		/// </summary>
		None = 0,

		/// <summary>
		/// Sort by Name.
		/// </summary>
		Name = 1,

		/// <summary>
		/// Sort by Weight.
		/// </summary>
		Weight = 2,

		/// <summary>
		/// Sort by Age.
		/// </summary>
		Age = 3,
	}

	/// <summary>
	/// Comparers.
	/// </summary>
	public static class ComparersAnimal
	{
		/// <summary>
		/// Comparers.
		/// </summary>
		public static readonly Dictionary<int, System.Comparison<Animal>> Comparers = new Dictionary<int, System.Comparison<Animal>>
		{
			{ (int)ComparersFieldsAnimal.Name, NameComparer },
			{ (int)ComparersFieldsAnimal.Weight, WeightComparer },
			{ (int)ComparersFieldsAnimal.Age, AgeComparer },
		};

		/// <summary>
		/// Compare by Name.
		/// </summary>
		/// <param name="x">First.</param>
		/// <param name="y">Second.</param>
		/// <returns>Less than zero if x is less that y; greater than zero if x is greater than y; otherwise, zero.</returns>
		static int NameComparer(Animal x, Animal y)
		{
			// Ascending order for the Name field. ToggleSort reverses it when Name is chosen a
			// second time in a row.
			return UtilitiesCompare.Compare(x.Name, y.Name);
		}

		/// <summary>
		/// Compare by Weight.
		/// </summary>
		/// <param name="x">First.</param>
		/// <param name="y">Second.</param>
		/// <returns>Less than zero if x is less that y; greater than zero if x is greater than y; otherwise, zero.</returns>
		static int WeightComparer(Animal x, Animal y)
		{
			// Weights can be negative, since TestAnimal generates values from -1000 to 1000.
			// Ascending order starts with the most negative weight.
			return UtilitiesCompare.Compare(x.Weight, y.Weight);
		}

		/// <summary>
		/// Compare by Age.
		/// </summary>
		/// <param name="x">First.</param>
		/// <param name="y">Second.</param>
		/// <returns>Less than zero if x is less that y; greater than zero if x is greater than y; otherwise, zero.</returns>
		static int AgeComparer(Animal x, Animal y)
		{
			// Integer ages. ToggleSort finds this comparer under the key
			// (int)ComparersFieldsAnimal.Age, which is 3.
			return UtilitiesCompare.Compare(x.Age, y.Age);
		}
	}
}
