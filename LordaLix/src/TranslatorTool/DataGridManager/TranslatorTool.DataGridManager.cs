/*
 * Three replace modes for a cell selection; None, valued 0, is the enum's default.
 */
namespace LordaLix.TranslatorTool.DataGridManager
{
	internal enum OnCellSelectionReplaceAction
	{
		None,
		ReplaceKeys,
		ReplaceValues
	}
}
