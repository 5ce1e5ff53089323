/*
 * Holds the interface-matching, replacement and rename patterns as public fields; renameRegex
 * starts as null.
 */
using System.Windows;
using TabsStudioExt;

namespace TabsStudioITransform
{
	public class Options
	{
		public string interfaceRegex = "^(?<Prefix>I)(?<Name>[A-Z].+?)(?<Ext>\\..+)$";
		public string replacementRegex = "${Prefix}${Name}${Ext}";
		public string renameRegex;
	}
}
