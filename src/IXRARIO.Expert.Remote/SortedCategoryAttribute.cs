/*
 * Category attribute that left-pads its name with tabs, more for lower indexes, so ordinal sorting
 * puts categories in index order.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace IXRARIO.Expert.Remote
{
	#region class SortedCategoryAttribute

	internal class SortedCategoryAttribute : CategoryAttribute
	{
		const char nonPrintableChar_ = '\t';

		/// <summary>
		/// For example, index 0 of 3 gets three tabs and index 2 gets one, while an index above the
		/// count adds none.
		/// </summary>
		public SortedCategoryAttribute(string category, ushort categoryIndex,
			ushort categoryCount) : base(category.PadLeft(
			category.Length + (categoryCount - categoryIndex), nonPrintableChar_))
		{
		}
	}
	#endregion
}
