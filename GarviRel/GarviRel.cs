/*
 * Declares the managed interop layer for a native COM component, so .NET code can call it through
 * runtime-callable wrappers. IEPMTradeAPI carries the entry points: primary and backup host lists,
 * session creation and closing, login and logout, quote calls, and a family of requests that each
 * pass an integer function code plus a RecordSet. The helper interfaces expose indexed lookups of
 * goods and host entries, plus a keyed item collection whose values travel as strings tagged with
 * EnumDataItemType. WELVAZATradeAPIClass is the creatable coclass whose methods forward each call
 * to the component.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace GarviRel
{
	#region Enums

	/// <summary>
	/// The Guid identifies the enum in the type library, and the numeric values are what cross the
	/// COM boundary, so renumbering a member changes what the component receives or reports.
	/// </summary>
	[Guid("03F7293F-E206-4217-909C-182690AA4909")]
	public enum EnumConnectStatusType
	{
		/// <summary>
		/// Values start at 1, so a zero-initialised field of this type matches no member.
		/// </summary>
		ECSTConnecting = 1,
		ECSTConnected = 2,
		ECSTUnConnected = 3
	}

	/// <summary>
	/// Tags the value passed to IItems.AddItem, whose value argument is always a string, so the tag
	/// is what tells the receiver how to read that text; the parameter names this enum through
	/// ComAliasName.
	/// </summary>
	[Guid("8F0C6919-BFEA-4A9F-836B-AF5E2FC89966")]
	public enum EnumDataItemType
	{
		/// <summary>
		/// Zero is the default of this type, so an unset tag ends up as this member.
		/// </summary>
		EDITUnknow = 0,
		EDITLong = 1,
		EDITString = 2,
		EDITDate = 3,
		EDITRecord = 4,
		EDITDouble = 5,
		EDITChar = 6,
		EDITBinary = 7,
		EDITBool = 8,
		EDITASCIIString = 9,
		EDITSafeString = 10
	}

	#endregion

	#region Interfaces

	/// <summary>
	/// TypeLibType 4288 is 64 + 128 + 4096, that is FDual, FNonExtensible and FDispatchable, so the
	/// interface is dual and can be called through its vtable or through IDispatch. Because it is
	/// ComImport and dual, the order in which methods are declared fixes their vtable slots after
	/// the IDispatch members, so reordering or inserting methods misroutes vtable calls even when
	/// the DispIds stay the same.
	/// </summary>
	[Guid("BD3258B1-246C-4944-A1B1-330B4CD3D774")]
	[ComImport]
	[TypeLibType(4288)]
	public interface IEPMTradeAPI
	{
		/// <summary>
		/// Each DispId must equal the component's dispatch ID for that member, because late-bound
		/// calls are routed by number, not by name.
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool AddHost([In] [MarshalAs(UnmanagedType.BStr)] string bstrIp, [In] short nPort);
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool ClearHost();
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool CreateSession();
		/// <summary>
		/// Login, Logout, Request, Request2, RequestHisTrade and the other request methods share
		/// one shape: an int function code that selects the operation and a RecordSet that carries
		/// its fields, with the bool coming back from the component.
		/// </summary>
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool Login([In] int lFunCode, [In] [MarshalAs(UnmanagedType.Interface)] RecordSet pRs);
		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool Logout([In] int lFunCode, [In] [MarshalAs(UnmanagedType.Interface)] RecordSet pRs);
		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool CloseSession();
		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool Request([In] int lFunCode, [In] [MarshalAs(UnmanagedType.Interface)] RecordSet pRs);
		[DispId(12)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void InitQuoteCode([In] [MarshalAs(UnmanagedType.Interface)] GoodsInfo pGoodsInfo);
		[DispId(13)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RequestHisQuote([In] [MarshalAs(UnmanagedType.Interface)] Rows pRows);
		[DispId(14)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool UpdateGoodsHL([In] [MarshalAs(UnmanagedType.BStr)] string bstrGoodsCode, [In] double dbHigh, [In] double dbLow);
		[DispId(17)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RequestLastQuote([In] [MarshalAs(UnmanagedType.Interface)] Rows pRows);
		/// <summary>
		/// Unlike the record-set requests, this takes a short type selector and a Rows object and
		/// returns void, so the call itself reports no success value.
		/// </summary>
		[DispId(18)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RequestQuote([In] short lType, [In] [MarshalAs(UnmanagedType.Interface)] Rows oRows);
		/// <summary>
		/// Takes an extra int session argument ahead of the function code and otherwise has the
		/// same shape as Request.
		/// </summary>
		[DispId(22)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool MultiRequest([In] int lSession, [In] int lFunCode, [In] [MarshalAs(UnmanagedType.Interface)] RecordSet oRs);
		[DispId(23)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool AddBakHost([In] [MarshalAs(UnmanagedType.BStr)] string bstrIp, [In] short nPort);
		[DispId(24)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool ClearBakHost();
		[DispId(25)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool ClearAllHost();
		[DispId(26)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool ProxyLogin([In] int nType, [In] [MarshalAs(UnmanagedType.BStr)] string bstrData);
		/// <summary>
		/// bstrData is marshalled in both directions as a BSTR, so the caller's string is sent and,
		/// after the call, the same variable holds the string the component returned.
		/// </summary>
		[DispId(32)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetExchangeList([In] int lFun, [In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string bstrData);
		/// <summary>
		/// Struct marshals the object as a VARIANT in both directions, so the managed type found in
		/// bstrData afterwards depends on what the component filled in. lSize is also in and out:
		/// the caller supplies a value and reads the component's value after the call.
		/// </summary>
		[DispId(33)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetCodeList([In] int lFun, [In] [Out] [MarshalAs(UnmanagedType.Struct)] ref object bstrData, [In] [Out] ref int lSize);
		[DispId(35)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SelfLogin([In] [MarshalAs(UnmanagedType.BStr)] string bstrData);
		[DispId(36)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool RequestHisTrade([In] int lFunCode, [In] [MarshalAs(UnmanagedType.Interface)] RecordSet pRs);
		[DispId(39)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool RequestSCmonitor([In] int lFunCode, [In] [MarshalAs(UnmanagedType.Interface)] RecordSet pRs);
		[DispId(40)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool RequestLimitOrder([In] int lFunCode, [In] [MarshalAs(UnmanagedType.Interface)] RecordSet pRs);
		[DispId(41)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool RequestOpenOrder([In] int lFunCode, [In] [MarshalAs(UnmanagedType.Interface)] RecordSet pRs);
		[DispId(42)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool Request2([In] int lFunCode, [In] [MarshalAs(UnmanagedType.Interface)] RecordSet pRs);
		/// <summary>
		/// The return attribute marshals the result as a BSTR, which the interop layer turns into a
		/// managed string.
		/// </summary>
		[DispId(43)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetSendPwd([In] [MarshalAs(UnmanagedType.BStr)] string bstrInput);
	}

	/// <summary>
	/// The caller passes an int index and a GoodsInfo reference that is both sent to the component
	/// and replaced by it, and the bool carries the component's result for that index.
	/// </summary>
	[ComImport]
	[Guid("F7834E34-9541-43E9-9CAE-4A29AA58418E")]
	[TypeLibType(4288)]
	public interface IArraryGoodsInfo
	{
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool GetGoodsInfo([In] int index, [In] [Out] [MarshalAs(UnmanagedType.Interface)] ref GoodsInfo pGoodsInfo);
	}

	[ComImport]
	[Guid("CC86BB00-3685-4B26-9E84-B24375C34FA4")]
	[TypeLibType(4288)]
	public interface IArraryHostInfo
	{
		/// <summary>
		/// Uses the same in and out reference pattern as IArraryGoodsInfo.GetGoodsInfo. AddHostInfo
		/// builds an entry from an address and a port, while AddHost below takes an existing
		/// HostInfo object.
		/// </summary>
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool GetHostInfo([In] int index, [In] [Out] [MarshalAs(UnmanagedType.Interface)] ref HostInfo pHostInfo);
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool AddHostInfo([In] [MarshalAs(UnmanagedType.BStr)] string bstrIp, [In] short nPort);
		/// <summary>
		/// Returns a plain int from the component, which the caller can pass back to GetHostInfo as
		/// an index.
		/// </summary>
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetFastServerIndex();
		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool AddHost([MarshalAs(UnmanagedType.Interface)] HostInfo pHi);
		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int TestSeverSpeed();
	}

	[ComImport]
	[TypeLibType(4288)]
	[Guid("FDC252E7-FF7E-4525-934A-33AA8B426724")]
	public interface IArrayGoodsInfoReckon
	{
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool GetGoodsInfo([In] int index, [In] [Out] [MarshalAs(UnmanagedType.Interface)] ref GoodsInfoReckon pGoodsInfo);
	}

	/// <summary>
	/// Only IsNull is declared, and its bool comes from the component.
	/// </summary>
	[Guid("B7D2475A-ABED-4514-9DF3-5E078C7C2A25")]
	[TypeLibType(4288)]
	[ComImport]
	public interface IItem
	{
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool IsNull();
	}

	/// <summary>
	/// A keyed collection of Item objects that can be read by position or by key.
	/// </summary>
	[ComImport]
	[TypeLibType(4288)]
	[Guid("0CDDDF91-60C6-43DB-9D75-C193A4DD7335")]
	public interface IItems
	{
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool Add([In] [MarshalAs(UnmanagedType.Interface)] Item pArg);

		/// <summary>
		/// Even a number arrives here as a string, so enType is the only record of the value's kind
		/// that travels with it.
		/// </summary>
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool AddItem([In] [MarshalAs(UnmanagedType.BStr)] string bstrKey, [In] [MarshalAs(UnmanagedType.BStr)] string bstrValue,
			[ComAliasName("GarviRel.EnumDataItemType")] [In] EnumDataItemType enType);

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool Remove([In] [MarshalAs(UnmanagedType.BStr)] string bstrKey);

		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Clear();

		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool HasKey([In] [MarshalAs(UnmanagedType.BStr)] string bstrKey);

		/// <summary>
		/// out marshals only from component to caller, so pVal starts unassigned and is set by the
		/// call; check the bool before using pVal.
		/// </summary>
		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool GetItemByIndex([In] int index, [MarshalAs(UnmanagedType.Interface)] out Item pVal);

		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool GetItemByKey([In] [MarshalAs(UnmanagedType.BStr)] string bstrKey, [MarshalAs(UnmanagedType.Interface)] out Item ppItem);
	}

	/// <summary>
	/// SetRows hands a Rows object to the record, and GetRows returns one through an out parameter.
	/// </summary>
	[Guid("5A5510FD-67C5-45B2-AB64-F3FDEAFC9B4A")]
	[ComImport]
	[TypeLibType(4288)]
	public interface IRecord
	{
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetRows([In] [MarshalAs(UnmanagedType.Interface)] Rows pRows);

		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetRows([MarshalAs(UnmanagedType.Interface)] out Rows ppRows);

		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Clear();
	}

	#endregion

	#region Classes

	/// <summary>
	/// The ComSourceInterfaces string is a null-separated list ending in a double null, and here it
	/// names a single event interface, whose events surface through _IEPMTradeAPIEvents_Event.
	/// ClassInterface None means the runtime generates no class interface, so callers reach the
	/// object through the interfaces listed. With ComImport, writing new WELVAZATradeAPIClass()
	/// activates the COM object registered under this Guid.
	/// </summary>
	[ComSourceInterfaces("GarviRel._IEPMTradeAPIEvents\0\0")]
	[Guid("7EFA3132-591B-44EE-BF75-682A7333BD09")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComImport]
	public class WELVAZATradeAPIClass : IEPMTradeAPI, WELVAZATradeAPI, _IEPMTradeAPIEvents_Event
	{
		/// <summary>
		/// Each method is extern with InternalCall and has no body, so the runtime forwards the
		/// call to the COM object. The signatures must match IEPMTradeAPI for the class to
		/// implement it, and the DispIds must match the component's.
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool AddHost([In] [MarshalAs(UnmanagedType.BStr)] string bstrIp, [In] short nPort);
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool ClearHost();
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool CreateSession();
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool Login([In] int lFunCode, [In] [MarshalAs(UnmanagedType.Interface)] RecordSet pRs);
		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool Logout([In] int lFunCode, [In] [MarshalAs(UnmanagedType.Interface)] RecordSet pRs);
		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool CloseSession();
		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool Request([In] int lFunCode, [In] [MarshalAs(UnmanagedType.Interface)] RecordSet pRs);
		[DispId(12)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void InitQuoteCode([In] [MarshalAs(UnmanagedType.Interface)] GoodsInfo pGoodsInfo);
		[DispId(13)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void RequestHisQuote([In] [MarshalAs(UnmanagedType.Interface)] Rows pRows);
		[DispId(14)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool UpdateGoodsHL([In] [MarshalAs(UnmanagedType.BStr)] string bstrGoodsCode, [In] double dbHigh, [In] double dbLow);
		[DispId(17)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void RequestLastQuote([In] [MarshalAs(UnmanagedType.Interface)] Rows pRows);
		[DispId(18)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void RequestQuote([In] short lType, [In] [MarshalAs(UnmanagedType.Interface)] Rows oRows);
		[DispId(22)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool MultiRequest([In] int lSession, [In] int lFunCode, [In] [MarshalAs(UnmanagedType.Interface)] RecordSet oRs);
		[DispId(23)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool AddBakHost([In] [MarshalAs(UnmanagedType.BStr)] string bstrIp, [In] short nPort);
		[DispId(24)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool ClearBakHost();
		[DispId(25)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool ClearAllHost();
		[DispId(26)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool ProxyLogin([In] int nType, [In] [MarshalAs(UnmanagedType.BStr)] string bstrData);
		[DispId(32)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetExchangeList([In] int lFun, [In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string bstrData);
		/// <summary>
		/// Same VARIANT and in and out size contract as IEPMTradeAPI.GetCodeList.
		/// </summary>
		[DispId(33)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetCodeList([In] int lFun, [In] [Out] [MarshalAs(UnmanagedType.Struct)] ref object bstrData, [In] [Out] ref int lSize);
		[DispId(35)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SelfLogin([In] [MarshalAs(UnmanagedType.BStr)] string bstrData);
		[DispId(36)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool RequestHisTrade([In] int lFunCode, [In] [MarshalAs(UnmanagedType.Interface)] RecordSet pRs);
		[DispId(39)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool RequestSCmonitor([In] int lFunCode, [In] [MarshalAs(UnmanagedType.Interface)] RecordSet pRs);
		[DispId(40)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool RequestLimitOrder([In] int lFunCode, [In] [MarshalAs(UnmanagedType.Interface)] RecordSet pRs);
		[DispId(41)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool RequestOpenOrder([In] int lFunCode, [In] [MarshalAs(UnmanagedType.Interface)] RecordSet pRs);
		[DispId(42)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool Request2([In] int lFunCode, [In] [MarshalAs(UnmanagedType.Interface)] RecordSet pRs);
		/// <summary>
		/// Both the input and the returned string cross as BSTRs, and the result is whatever the
		/// component computes from bstrInput.
		/// </summary>
		[DispId(43)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetSendPwd([In] [MarshalAs(UnmanagedType.BStr)] string bstrInput);
	}

	#endregion
}
