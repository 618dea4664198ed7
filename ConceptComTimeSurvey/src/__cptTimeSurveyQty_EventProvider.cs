using System.Runtime.InteropServices;
using System.Threading;

namespace ConceptComTimeSurvey
{
	internal sealed partial class __cptTimeSurveyQty_EventProvider
	{
		// C# takes no methods as event accessors (CS0470), so the interface's event hands on to
		// add_ChangeRilRight and remove_ChangeRilRight.
		event __cptTimeSurveyQty_ChangeRilRightEventHandler __cptTimeSurveyQty_Event.ChangeRilRight
		{
			add { this.add_ChangeRilRight(value); }
			remove { this.remove_ChangeRilRight(value); }
		}

		/// <summary>
		/// The cleanup that Dispose runs: every sink still connected is unadvised and the
		/// connection point released, as after the last removal, so a later subscription runs
		/// Init again. A plain method, since no code may call a destructor (CS0245).
		/// </summary>
		public void Finalize()
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint != null)
				{
					foreach (__cptTimeSurveyQty_SinkHelper sinkHelper in this.m_aEventSinkHelpers)
					{
						this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
					}
					Marshal.ReleaseComObject(this.m_ConnectionPoint);
					this.m_ConnectionPoint = null;
					this.m_aEventSinkHelpers = null;
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
	}
}
