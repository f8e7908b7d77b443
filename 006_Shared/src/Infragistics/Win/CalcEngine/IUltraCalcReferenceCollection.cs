using System.Collections;

namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// A collection of <see cref="IUltraCalcReference"/> objects that can be enumerated.
	/// </summary>
	public interface IUltraCalcReferenceCollection : IEnumerable
	{
	}
}
