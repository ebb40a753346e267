/*
 * Declares the part of Word's object model the add-in uses: the application with its active
 * document, window and version; three document events; and documents, ranges and windows. Every
 * type carries TypeIdentifier, so the runtime matches it with Word's own type by GUID, or by scope
 * and name. Objects Word hands over can therefore be cast to these interfaces. Members are reached
 * through the DispIds given, and strings cross as BSTRs. Word drives control by raising the events
 * with Document objects, and callers read from those objects and from the active document.
 */
namespace Microsoft.Office.Interop.Word
{
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using System.Reflection;
	using System;






	#pragma warning disable 1591










	#region Delegates

	#region ApplicationEvents4_DocumentBeforeCloseEventHandler
	/// <summary>
	/// Cancel is passed by reference with In and Out marshalling, so a handler can set it to true
	/// and Word reads the new value back after the handler returns.
	/// </summary>
	[TypeIdentifier("00020905-0000-0000-c000-000000000046", 
		"Microsoft.Office.Interop.Word.ApplicationEvents4_DocumentBeforeCloseEventHandler")]
	public delegate void ApplicationEvents4_DocumentBeforeCloseEventHandler([In, MarshalAs(UnmanagedType.Interface)] Document Doc, [In, Out] ref bool Cancel);
	#endregion

	#region ApplicationEvents4_DocumentOpenEventHandler
	/// <summary>
	/// Word raises this with the document it has just opened.
	/// </summary>
	[TypeIdentifier("00020905-0000-0000-c000-000000000046", 
		"Microsoft.Office.Interop.Word.ApplicationEvents4_DocumentOpenEventHandler")]
	public delegate void ApplicationEvents4_DocumentOpenEventHandler([In, MarshalAs(UnmanagedType.Interface)] Document Doc);
	#endregion

	#region ApplicationEvents4_NewDocumentEventHandler
	/// <summary>
	/// Same shape as the open handler, but Word raises it for a document it has just created.
	/// </summary>
	[TypeIdentifier("00020905-0000-0000-c000-000000000046", 
		"Microsoft.Office.Interop.Word.ApplicationEvents4_NewDocumentEventHandler")]
	public delegate void ApplicationEvents4_NewDocumentEventHandler([In, MarshalAs(UnmanagedType.Interface)] Document Doc);
	#endregion

	#endregion










	#region Interfaces

	#region _Application
	/// <summary>
	/// Local declaration of Word's _Application, with only the members used here. The GUID and
	/// DispIds must match Word's.
	/// </summary>
	[ComImport]
	[Guid("00020970-0000-0000-C000-000000000046")]
	[TypeIdentifier]
	public interface _Application
	{
		/// <summary>
		/// YdWordPane reads FullName from this document to seed its save dialog's folder and
		/// default file name.
		/// </summary>
		[DispId(3)]
		Document ActiveDocument
		{
			[DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// The returned Window exposes a width and caption that can both be read and written.
		/// </summary>
		[DispId(4)]
		Window ActiveWindow
		{
			[DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Version comes back as a string, so any numeric comparison needs parsing first.
		/// </summary>
		[DispId(0x18)]
		string Version
		{
			[DispId(0x18), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
	}
	#endregion

	#region ApplicationEvents4_Event
	/// <summary>
	/// The application events this code binds.
	/// </summary>
	[ComImport]
	[Guid("00020A01-0000-0000-C000-000000000046")]
	[TypeIdentifier]
	public interface ApplicationEvents4_Event
	{
		/// <summary>
		/// Subscribing with += binds to Word's event source, so each delegate signature above must
		/// match Word's own.
		/// </summary>
		event ApplicationEvents4_DocumentOpenEventHandler DocumentOpen;

		/// <summary>
		/// Handlers run before the document closes and can veto the close through Cancel.
		/// </summary>
		event ApplicationEvents4_DocumentBeforeCloseEventHandler DocumentBeforeClose;

		/// <summary>
		/// Raised for a newly created document rather than one opened from disk.
		/// </summary>
		event ApplicationEvents4_NewDocumentEventHandler NewDocument;
	}
	#endregion

	#region Application
	/// <summary>
	/// Word's application, joining _Application and its events as the coclass interface does.
	/// </summary>
	[ComImport]
	[Guid("00020970-0000-0000-C000-000000000046")]
	[TypeIdentifier]
	public interface Application : _Application, ApplicationEvents4_Event
	{
	}
	#endregion

	#region _Document
	/// <summary>
	/// Local declaration of Word's _Document. Name, at DispId 0, is the default member.
	/// </summary>
	[ComImport]
	[DefaultMember("Name")]
	[Guid("0002096B-0000-0000-C000-000000000046")]
	[TypeIdentifier]
	public interface _Document
	{
		/// <summary>
		/// Name is the file name only, while FullName at DispId 0x1d includes the path.
		/// </summary>
		[DispId(0)]
		string Name
		{
			[DispId(0), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// YdWordPane passes this to Path.GetDirectoryName and Path.GetFileNameWithoutExtension to
		/// build its export defaults.
		/// </summary>
		[DispId(0x1d)]
		string FullName
		{
			[DispId(0x1d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// Saved is read-only here and is true when the document has no unsaved changes.
		/// </summary>
		[DispId(0x28)]
		bool Saved
		{
			[DispId(0x28), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
		}

		/// <summary>
		/// Both bounds are optional: an omitted one arrives as Type.Missing, and Range() is the
		/// whole document.
		/// </summary>
		[DispId(2000), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Range Range([In, Optional, MarshalAs(UnmanagedType.Struct)] ref object Start, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object End);
	}
	#endregion

	#region Document
	/// <summary>
	/// Document adds no members; it shares _Document's GUID so delegates and _Application can use
	/// the coclass-facing name.
	/// </summary>
	[ComImport]
	[Guid("0002096B-0000-0000-C000-000000000046")]
	[TypeIdentifier]
	public interface Document : _Document
	{
	}
	#endregion

	#region Range
	/// <summary>
	/// Text at DispId 0 is the default member, so late-bound use of a Range yields its text.
	/// </summary>
	[ComImport]
	[DefaultMember("Text")]
	[Guid("0002095E-0000-0000-C000-000000000046")]
	[TypeIdentifier]
	public interface Range
	{
		[DispId(0)]
		string Text
		{
			[DispId(0), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			// Setting Text sends the new string to Word as a BSTR and replaces the range's
			// content.
			[DispId(0), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// Takes no arguments and returns nothing; its effect is to move Word's selection to this
		/// range.
		/// </summary>
		[DispId(65535), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void Select();
	}
	#endregion

	#region Window
	/// <summary>
	/// Caption is the default member, as the DefaultMember attribute states.
	/// </summary>
	[ComImport]
	[DefaultMember("Caption")]
	[Guid("00020962-0000-0000-C000-000000000046")]
	[TypeIdentifier]
	public interface Window
	{
		/// <summary>
		/// Width is a whole number in Word's window units, and it can be set as well as read.
		/// </summary>
		[DispId(7)]
		int Width
		{
			[DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
			[DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[param: In]
			set;
		}

		[DispId(0)]
		string Caption
		{
			[DispId(0), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(0), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}
	}
	#endregion

	#endregion


	#pragma warning restore 1591
}
