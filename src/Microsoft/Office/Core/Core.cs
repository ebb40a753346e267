/*
 * Declares local COM types for Office's ribbon: a control-size enumeration and two interfaces.
 * Each is marked with TypeIdentifier, so the runtime treats it as equivalent to Office's own type
 * with the same GUID or scope and name.
 */
namespace Microsoft.Office.Core
{
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using System;


	#pragma warning disable 1591



	#region Enumerations

	#region RibbonControlSize
	/// <summary>
	/// The scope GUID and full name in TypeIdentifier link this enum to Office's own, so values 0
	/// and 1 must keep matching it.
	/// </summary>
	[TypeIdentifier("2df8d04c-5bfa-101b-bde5-00aa0044de52", 
		"Microsoft.Office.Core.RibbonControlSize")]
	public enum RibbonControlSize
	{
		RibbonControlSizeRegular = 0,
		RibbonControlSizeLarge = 1
	}
	#endregion

	#endregion



	#region Interfaces

	#region IRibbonExtensibility
	[ComImport]
	[Guid("000C0396-0000-0000-C000-000000000046")]
	[TypeIdentifier]
	public interface IRibbonExtensibility
	{
		/// <summary>
		/// Office calls this with a ribbon ID and reads the returned BSTR as that ribbon's custom
		/// UI markup.
		/// </summary>
		[DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetCustomUI([In, MarshalAs(UnmanagedType.BStr)] string RibbonID);
	}
	#endregion

	#region IRibbonUI
	[ComImport]
	[Guid("000C03A7-0000-0000-C000-000000000046")]
	[TypeIdentifier]
	public interface IRibbonUI
	{
		/// <summary>
		/// The runtime supplies the implementation, routing the call through COM to Office's ribbon
		/// object.
		/// </summary>
		[DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void ActivateTab([In, MarshalAs(UnmanagedType.BStr)] string ControlID);
	}
	#endregion

	#endregion


	#pragma warning restore 1591
}
