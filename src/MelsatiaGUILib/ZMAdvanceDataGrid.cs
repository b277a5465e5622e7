using Infragistics.Win.UltraWinGrid;

namespace MelsatiaGUILib
{
	/// <summary>
	/// The product's data grid.
	/// </summary>
	public class ZMAdvanceDataGrid : UltraGrid
	{
	}
}
