/*
 * Declares the COM interop surface of a time survey component and bridges its ChangeRilRight event
 * into .NET delegates. The ComEventInterface attribute ties the event interface to
 * __cptTimeSurveyQty_EventProvider, which receives the source object's IConnectionPointContainer
 * in its constructor. Each subscription finds the connection point on first use and advises a new
 * sink helper that holds the delegate and its cookie. When the COM source fires the event, it
 * calls ChangeRilRight on the sink. Unsubscribing unadvises the matching sink, and removing the
 * last one releases the connection point. The sink list and connection point are shared state
 * guarded by a lock on the provider.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace ConceptComTimeSurvey
{
	/// <summary>
	/// One sink object exists per subscribed delegate; the COM source calls it through the
	/// __cptTimeSurveyQty dispatch interface, and the cookie it stores is what Unadvise needs
	/// later.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class __cptTimeSurveyQty_SinkHelper : __cptTimeSurveyQty
	{
		/// <summary>
		/// Stays null between Advise and the assignment in add_ChangeRilRight, so an event arriving
		/// in that window is silently dropped.
		/// </summary>
		public __cptTimeSurveyQty_ChangeRilRightEventHandler m_ChangeRilRightDelegate;
		/// <summary>
		/// Zero until add_ChangeRilRight stores the cookie returned by Advise.
		/// </summary>
		public int m_dwCookie;

		/// <summary>
		/// Invoked by the COM source when it raises the event; with no delegate attached it does
		/// nothing.
		/// </summary>
		public void ChangeRilRight()
		{
			if (m_ChangeRilRightDelegate != null)
			{
				m_ChangeRilRightDelegate();
			}
		}

		/// <summary>
		/// Internal, so only this assembly (the event provider) creates sinks.
		/// </summary>
		internal __cptTimeSurveyQty_SinkHelper()
		{
			m_dwCookie = 0;
			this.m_ChangeRilRightDelegate = null;
		}
	}

	internal sealed partial class __cptTimeSurveyQty_EventProvider : __cptTimeSurveyQty_Event, IDisposable
	{
		private IConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// Holds one sink per add call; set to null after the last removal, and Init recreates it.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// Null both before the first subscription and after the last one is removed, which is what
		/// makes add_ChangeRilRight call Init again.
		/// </summary>
		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Called only while m_ConnectionPoint is null; it also replaces the sink list, which is
		/// empty or null at that point. FindConnectionPoint throws if the container does not
		/// support the interface.
		/// </summary>
		private void Init()
		{
			IConnectionPoint pCP = null;
			// The IID of __cptTimeSurveyQty, so the container returns the connection point for the
			// ChangeRilRight event interface.
			Guid g = typeof(__cptTimeSurveyQty).GUID;
			this.m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
			this.m_ConnectionPoint = pCP;
			m_aEventSinkHelpers = new ArrayList();
		}

		public void add_ChangeRilRight(__cptTimeSurveyQty_ChangeRilRightEventHandler value)
		{
			// Locking on the provider serializes add and remove, since both read and change the
			// sink list and connection point.
			Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}

				__cptTimeSurveyQty_SinkHelper sinkHelper = new __cptTimeSurveyQty_SinkHelper();
				int cookie = 0;
				// If Advise throws, the sink is never added to the list, so the list only holds
				// advised sinks.
				m_ConnectionPoint.Advise(sinkHelper, out cookie);

				sinkHelper.m_dwCookie = cookie;
				sinkHelper.m_ChangeRilRightDelegate = value;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Removes only the first sink whose delegate equals value, so a handler added twice needs
		/// two removes. An unknown handler, or a list that is already null, leaves everything
		/// unchanged.
		/// </summary>
		public void remove_ChangeRilRight(__cptTimeSurveyQty_ChangeRilRightEventHandler value)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					// The count is read once; the loop breaks right after RemoveAt, so the
					// shortened list is never indexed with the stale count.
					int count = this.m_aEventSinkHelpers.Count;
					if (0 < count)
					{
						for (int i = 0; i < count; i++)
						{
							__cptTimeSurveyQty_SinkHelper sinkHelper = (__cptTimeSurveyQty_SinkHelper) this.m_aEventSinkHelpers[i];
							if ((sinkHelper.m_ChangeRilRightDelegate != null) && sinkHelper.m_ChangeRilRightDelegate.Equals(value))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

								// Example: with two sinks, count is 2, so removing one keeps the
								// connection point. Removing the second then sees count 1,
								// releases the connection point and drops the list.
								if (count <= 1)
								{
									Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
						}
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public __cptTimeSurveyQty_EventProvider(object pUnk)
		{
			// The cast queries the COM object for IConnectionPointContainer and throws
			// InvalidCastException if it is not implemented.
			this.m_ConnectionPointContainer = (IConnectionPointContainer) pUnk;
		}

		/// <summary>
		/// Runs Finalize for cleanup, then suppresses finalization so the garbage collector does
		/// not run it a second time.
		/// </summary>
		public void Dispose()
		{
			this.Finalize();
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// The event source interface, dispatch-only. Its GUID is the IID that Init passes to
	/// FindConnectionPoint.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FHidden)]
	[ComImport()]
	[Guid("FEA7575B-2AA3-4829-8008-8BD14468D6BE")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface __cptTimeSurveyQty
	{
		/// <summary>
		/// The COM source raises the event by invoking dispatch id 1 on the sink.
		/// </summary>
		[PreserveSig]
		[DispId(1)]
		void ChangeRilRight();
	}

	/// <summary>
	/// Not exposed to COM; used only as the managed handler type.
	/// </summary>
	[ComVisible(false)]
	public delegate void __cptTimeSurveyQty_ChangeRilRightEventHandler();

	/// <summary>
	/// Because of ComEventInterface, the runtime creates the provider and routes subscribing and
	/// unsubscribing to add_ChangeRilRight and remove_ChangeRilRight.
	/// </summary>
	[ComEventInterface(typeof(__cptTimeSurveyQty), typeof(__cptTimeSurveyQty_EventProvider))]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ComVisible(false)]
	public interface __cptTimeSurveyQty_Event
	{
		event __cptTimeSurveyQty_ChangeRilRightEventHandler ChangeRilRight;
	}

	/// <summary>
	/// A dual interface, so member order defines the vtable slots; reordering or inserting members
	/// would make calls reach the wrong methods. Strings cross as BSTR.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FHidden)]
	[Guid("27DA00E5-396B-4B69-89D5-FB627229E783")]
	[ComImport()]
	[ComConversionLoss()]
	public interface _cptTimeSurvey
	{
		/// <summary>
		/// An indexed property getter, called with the index of the error text to return.
		/// </summary>
		[DispId(1745027072)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_TimeError([In] int lIndex);

		[DispId(1610809349)]
		int NewSession([In] [MarshalAs(UnmanagedType.BStr)] string sFirm, [In] [MarshalAs(UnmanagedType.BStr)] string sUser);

		[DispId(1610809350)]
		int NewSurvey([In] int lSessionId, [In] [MarshalAs(UnmanagedType.BStr)] string sCause);

		[DispId(1610809351)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetParam([In] int lSurveyId, [In] [MarshalAs(UnmanagedType.BStr)] string sCode);

		/// <summary>
		/// sUser is passed by reference, so the component can replace the caller's string.
		/// </summary>
		[DispId(1610809352)]
		int SetParam([In] int lSurveyId, [In] [MarshalAs(UnmanagedType.BStr)] string sCode, [In] [MarshalAs(UnmanagedType.BStr)] string sValue, [In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string sUser, [Optional] [In] bool bRefreshOnly);

		[DispId(1610809353)]
		bool CheckSurvey([In] int lSurveyId, [In] int lCheck = 0);

		/// <summary>
		/// The optional DateTime defaults are stored as tick constants. The optional lCheck
		/// defaults to 0 and sForcedTerminalName to an empty string.
		/// </summary>
		[DispId(1610809354)]
		int WriteSurvey([In] int lSurveyId, [Optional] [In] [DefaultParameterValue(0)] int lCheck, [Optional] [In] [DateTimeConstant(599264352000000000L)] DateTime dtForcedDateTime, [In] [MarshalAs(UnmanagedType.BStr)] string sForcedTerminalName = "");

		[DispId(1610809356)]
		int AutomateSurvey([In] int lSurveyId, [Optional] [In] [DefaultParameterValue(false)] bool bForce, [In] [Out] [Optional] [DefaultParameterValue(false)] ref bool bUser);

		[DispId(1610809357)]
		int DeautomateSurvey([In] int lSurveyId);

		[DispId(1610809358)]
		bool FinalizeSurvey([In] int lSurveyId, [In] [Out] ref int lRilTempId, [In] bool bIstantBalance = false);

		/// <summary>
		/// Returns an error collection that can be enumerated through cptTimeSurveyErrs.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(1610809359)]
		cptTimeSurveyErrs CheckSeq_Time([In] int lProdSheetId, [In] xn_eTimeSurveyProductionSheets iProdSheetType, [In] [MarshalAs(UnmanagedType.BStr)] string sFirm, [Optional] [In] int lNestingID, [In] bool bUseBalanceServer = false, [In] bool bUpdateLavorazioni = true, [In] bool bUpdateComponent = true, [In] bool bUpdatePrezzi = true, [In] bool bUpdateCosti = true, [In] bool bIgnoraLavEsterne = false, [In] [MarshalAs(UnmanagedType.BStr)] string sListinoVen = "");

		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(1610809360)]
		cptTimeSurveyErrs CheckSeq_Presence([In] [MarshalAs(UnmanagedType.BStr)] string sFirm, [Optional] [In] [DefaultParameterValue("")] [MarshalAs(UnmanagedType.BStr)] string sEmployee, [Optional] [In] [DateTimeConstant(599264352000000000L)] System.DateTime dateStart, [Optional] [In] [DateTimeConstant(599264352000000000L)] System.DateTime dateEnd);

		/// <summary>
		/// objSurveyObject is in/out, so the caller's reference may be replaced by the component.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(1610809361)]
		cptTimeSurveyErrs WriteAndCheck_Time([In] [Out] [MarshalAs(UnmanagedType.Interface)] ref cptTimeSurveyObj objSurveyObject, [In] xn_eWriteAndCheckRollBacks iRollBack = xn_eWriteAndCheckRollBacks.eRollBackOnError);

		[DispId(1610809363)]
		int WriteAndCheck_Operation([In] [Out] [MarshalAs(UnmanagedType.Interface)] ref cptTimeSurveyObj objSurveyObject, [In] xn_eWriteAndCheckRollBacks iRollBack = xn_eWriteAndCheckRollBacks.eRollBackOnError);

		/// <summary>
		/// objRecords is marshaled as IDispatch and passed by reference, so the component can hand
		/// back a different record object.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(1610809364)]
		cptTimeSurveyErrs DeleteAndCheck_Time([In] [Out] [MarshalAs(UnmanagedType.IDispatch)] ref object objRecords, [In] int lSurveyId, [Optional] [In] bool bUseBalanceServer, [In] xn_eWriteAndCheckRollBacks iRollBack = xn_eWriteAndCheckRollBacks.eRollBackOnError);

		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(1610809367)]
		cptTimeSurveyErrs WriteAndCheck_Presence([In] [Out] [MarshalAs(UnmanagedType.IDispatch)] ref object objRecords, [In] [MarshalAs(UnmanagedType.BStr)] string sEmployee, [In] [MarshalAs(UnmanagedType.BStr)] string sCause, [In] System.DateTime dateSurvey, [Optional] [DefaultParameterValue(xn_eWriteAndCheckRollBacks.eRollBackOnError)] [In] xn_eWriteAndCheckRollBacks iRollBack, [Optional] [In] int lID, [Optional] [In] int lSeconds, [Optional] [In] [MarshalAs(UnmanagedType.BStr)] string sJustification, [Optional] [In] [DateTimeConstant(599264352000000000L)] System.DateTime dateCheckStart, [Optional] [In] [DateTimeConstant(599264352000000000L)] System.DateTime dateCheckEnd);

		[DispId(1610809368)]
		int DeleteAndCheck_Presence([In] [Out] [MarshalAs(UnmanagedType.IDispatch)] ref object objRecords, [In] [MarshalAs(UnmanagedType.BStr)] string sWhere, [In] xn_eWriteAndCheckRollBacks iRollBack = xn_eWriteAndCheckRollBacks.eRollBackOnError);

		[DispId(1610809369)]
		void UpdateTimeSheet([In] [MarshalAs(UnmanagedType.BStr)] string sFirm, [In] [MarshalAs(UnmanagedType.BStr)] string sEmployee, [Optional] [In] [DateTimeConstant(599264352000000000L)] System.DateTime dtStart, [Optional] [In] [DateTimeConstant(599264352000000000L)] System.DateTime dtEnd, [In] bool bRebuildAll = false);

		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(1610809370)]
		string IsProductionSheetSurveyable([In] int lProductionSheetId, [In] xn_eTimeSurveyProductionSheets iProductionSheetType, [In] [MarshalAs(UnmanagedType.BStr)] string sFirm, [Optional] [In] [DefaultParameterValue(false)] bool bCheckQuantity, [In] [Out] [Optional] ref int lNestingID, [In] [Out] [Optional] ref bool bNestingExist, [In] xn_eTimeSurveyModes iProductionSheetMode = xn_eTimeSurveyModes.eSurveyModeProduction);

		[DispId(1610809371)]
		bool ExportCamSheets([In] [MarshalAs(UnmanagedType.BStr)] string sFirm, [In] [MarshalAs(UnmanagedType.BStr)] string sSheetCode = "");

		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(1610809385)]
		string GetTable([In] [MarshalAs(UnmanagedType.BStr)] string sTable, [In] [MarshalAs(UnmanagedType.BStr)] string sFirm, [In] [Out] [Optional] [DefaultParameterValue(true)] ref bool bAddSpaces);
	}

	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FHidden)]
	[Guid("CD2E2950-11A2-4960-9AF7-614318249491")]
	[ComImport()]
	public interface _cptTimeSurveyDet
	{
		[DispId(1610809355)]
		void ResetSurveyID();
	}

	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FHidden)]
	[Guid("E6F560D2-AF14-4AB6-844B-B32446C2E6DC")]
	[ComImport()]
	public interface _cptTimeSurveyDets
	{
		/// <summary>
		/// Takes a connection object from another interop assembly by reference, together with the
		/// firm and production sheet identifiers.
		/// </summary>
		[DispId(1610809349)]
		bool Initialize([In] [Out] [MarshalAs(UnmanagedType.Interface)] ref ZenrorioComDatabase.xnConnection objConnection, [In] [MarshalAs(UnmanagedType.BStr)] string sFirm, [In] int lProdSheet, [In] xn_eTimeSurveyProductionSheets iProdSheetType, [Optional] [In] int lSurveyId);

		[DispId(1610809350)]
		void RestoreOriginalQuantities([In] bool bRestoreChildren = true);
	}

	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FHidden)]
	[Guid("2EB26950-E1A5-4851-9947-056190FCA4DE")]
	[ComImport()]
	public interface _cptTimeSurveyErrs : IEnumerable
	{
		/// <summary>
		/// Dispatch id -4 is the standard new-enum id. The custom marshaler wraps the returned
		/// IEnumVARIANT as an IEnumerator, which lets foreach work on the collection.
		/// </summary>
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[DispId(-4)]
		new IEnumerator GetEnumerator();
	}

	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FHidden)]
	[Guid("BB2B14CC-D86A-4AFC-9033-D89D00A09FCE")]
	[ComImport()]
	public interface _cptTimeSurveyObj
	{
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(1745027074)]
		string get_RuleKey([In] int lIndex);

		/// <summary>
		/// Getter and setter share one dispatch id, forming the get/put pair of a single Details
		/// property.
		/// </summary>
		[DispId(1745027072)]
		[return: MarshalAs(UnmanagedType.Interface)]
		cptTimeSurveyDets get_Details();
		[DispId(1745027072)]
		void set_Details([In] [Out] [MarshalAs(UnmanagedType.Interface)] ref cptTimeSurveyDets p0);

		[DispId(1610809358)]
		void ResetSurveyID();
	}

	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FHidden)]
	[Guid("831FA623-981A-4C1B-A52D-C4988FACFCA6")]
	[ComImport()]
	public interface _cptTimeSurveyQty
	{
		[DispId(1610809354)]
		void RestoreOriginal();
	}

	/// <summary>
	/// Shares its GUID with _cptTimeSurveyErrs, so both names refer to the same COM interface. This
	/// name is the one used as the return type.
	/// </summary>
	[Guid("2EB26950-E1A5-4851-9947-056190FCA4DE")]
	[ComImport()]
	public interface cptTimeSurveyErrs : _cptTimeSurveyErrs
	{
	}

	[Guid("BB2B14CC-D86A-4AFC-9033-D89D00A09FCE")]
	[ComImport()]
	public interface cptTimeSurveyObj : _cptTimeSurveyObj
	{
	}

	[Guid("E6F560D2-AF14-4AB6-844B-B32446C2E6DC")]
	[ComImport()]
	public interface cptTimeSurveyDets : _cptTimeSurveyDets
	{
	}

	public enum xn_eTimeSurveyProductionSheets
	{
	}

	/// <summary>
	/// eRollBackOnError is the first member and so has value 0; several methods use it as their
	/// default.
	/// </summary>
	public enum xn_eWriteAndCheckRollBacks
	{
		eRollBackOnError
	}

	public enum xn_eTimeSurveyModes
	{
		/// <summary>
		/// Value 0, the default mode for IsProductionSheetSurveyable.
		/// </summary>
		eSurveyModeProduction
	}
}
