// Stand-in for the time-survey component's quantity object, a COM server that can't be had
// here. It is the connection point container that the event provider is created with: it
// hands out its connection point for __cptTimeSurveyQty, keeps the sinks advised on it, and
// raises ChangeRilRight on each of them.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using ConceptComTimeSurvey;

namespace Stubs
{
	public sealed class QtyComponent : IConnectionPointContainer
	{
		// CONNECT_E_NOCONNECTION
		internal const int NoConnection = unchecked((int)0x80040200);

		private readonly QtyConnectionPoint m_ConnectionPoint = new QtyConnectionPoint();

		/// <summary>
		/// How many sinks are connected.
		/// </summary>
		public int SinkCount
		{
			get { return m_ConnectionPoint.m_Sinks.Count; }
		}

		/// <summary>
		/// Raises the event on every connected sink.
		/// </summary>
		public void ChangeRilRight()
		{
			foreach (object sink in m_ConnectionPoint.m_Sinks.Values)
			{
				((__cptTimeSurveyQty) sink).ChangeRilRight();
			}
		}

		public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
		{
			if (riid != typeof(__cptTimeSurveyQty).GUID)
			{
				throw new COMException("No connection point for " + riid, NoConnection);
			}
			// Handed out as a COM object, as a real component does, so that the caller may
			// release it with Marshal.ReleaseComObject.
			IntPtr pUnk = Marshal.GetIUnknownForObject(m_ConnectionPoint);
			try
			{
				ppCP = (IConnectionPoint) Marshal.GetTypedObjectForIUnknown(pUnk, typeof(QtyConnectionPointObject));
			}
			finally
			{
				Marshal.Release(pUnk);
			}
		}

		public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
		{
			throw new NotImplementedException();
		}
	}

	[ComImport()]
	[Guid("6E0B7C1F-3A52-4D8E-9B64-2F1C5D7A8E90")]
	internal class QtyConnectionPointObject
	{
	}

	internal sealed class QtyConnectionPoint : IConnectionPoint
	{
		internal readonly Dictionary<int, object> m_Sinks = new Dictionary<int, object>();
		private int m_LastCookie;

		public void Advise(object pUnkSink, out int pdwCookie)
		{
			pdwCookie = ++m_LastCookie;
			m_Sinks.Add(pdwCookie, pUnkSink);
		}

		public void Unadvise(int dwCookie)
		{
			if (!m_Sinks.Remove(dwCookie))
			{
				throw new COMException("No sink under cookie " + dwCookie, QtyComponent.NoConnection);
			}
		}

		public void GetConnectionInterface(out Guid pIID)
		{
			throw new NotImplementedException();
		}

		public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
		{
			throw new NotImplementedException();
		}

		public void EnumConnections(out IEnumConnections ppEnum)
		{
			throw new NotImplementedException();
		}
	}
}
