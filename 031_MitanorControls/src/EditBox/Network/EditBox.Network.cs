#region Imports

using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.ComponentModel.Design;

#endregion

namespace Mitanor.Controls.EditBox.Network
{
	/// <summary>
	/// A delegate to support the FieldChanged event
	/// </summary>
	/// <param name="field">which parameter index change</param>
	/// <param name="text">which is new value assigned</param>
	public delegate void FieldChangedHandler(int field, string text);

	#region Start InternalDatas

	/// <summary>
	/// Internal Give focus between fields 
	/// </summary>
	internal delegate bool CedeFocusHandler(int fieldId, Direction direction, Selection selection);

	/// <summary>
	/// Internal define a pair (field, value)
	/// </summary>
	internal delegate void TextChangedHandler(int fieldId, string newText);

	/// <summary>
	/// Sequential layout keeps the field order the same as the native WINDOWPOS structure, so it
	/// can be marshalled from a window message.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct WINDOWPOS
	{
		public IntPtr hwnd;
		public IntPtr hwndInsertAfter;
		public int x;
		public int y;
		public int cx;
		public int cy;
		/// <summary>
		/// Unsigned, matching the native flags field.
		/// </summary>
		public uint flags;
	}

	/// <summary>
	/// Internal neccessary for Parser
	/// </summary>
	internal enum Direction 
	{
		Forward,
		Backward
	}


	/// <summary>
	/// Internal neccessary for Parser
	/// </summary>
	internal enum Selection
	{
		None, 
		All
	}
	#endregion
}
