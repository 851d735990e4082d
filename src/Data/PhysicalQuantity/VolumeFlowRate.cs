using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Brimerel.GCMS.Data.PhysicalQuantity
{
	/// <summary>VolumeFlowRate</summary>
	[DataContractAttribute]
	public struct VolumeFlowRate : IValueRate<VolumeFlow, VolumeFlow>
	{
        /// <summary>Zero</summary>
		public static readonly VolumeFlowRate Zero = new VolumeFlowRate(VolumeFlow.Zero);

		/// <summary>A VolumeFlowRate per Minute</summary>
		private VolumeFlow m_perMinute;

        /// <summary>VolumeFlowRate per TimeSpan.</summary>
        /// <param name="flow">flow/volume.</param>
        /// <param name="time">The timespan.</param>
        [Obsolete("Use (flow / time) instead.")]
        public VolumeFlowRate(VolumeFlow flow, TimeSpan time)
        {
            // Same result as flow / time: the flow is divided by the span in minutes.
            this.m_perMinute = flow / time.TotalMinutes;
        }

		/// <summary>Constructor</summary>
		/// <param name="perMinute">VolumeFlow</param>
        private VolumeFlowRate(VolumeFlow perMinute)
        {
            // The wrapped VolumeFlow's MilPerMinute number is the change in mL/min per minute, not
            // a flow itself.
            this.m_perMinute = perMinute;
        }

		#region PROPERTIES
		///<summary>PerMinute.</summary> 
		[DataMember]
        public VolumeFlow PerMinute
		{
			get { return m_perMinute; }
			set { m_perMinute = value; }
		}

		///<summary>PerSecond.</summary> 
		[XmlIgnoreAttribute]
        public VolumeFlow PerSecond
		{
			// The change per second is one sixtieth of the change per minute: 6 mL/min per minute
			// is 0.1 mL/min per second.
			get { return this.m_perMinute / 60.0; }
			set	{ this.PerMinute = value * 60.0; }
		}
		#endregion

		#region STATIC METHODS

		/// <summary>Create VolumeFlowRate from mil per minute.</summary>
		/// <param name="milPerMinute">mil/min</param>
		/// <param name="time">TimeSpan.</param>
		/// <returns>A VolumeFlowRate</returns>
		public static VolumeFlowRate FromMilPerMinute(double milPerMinute, TimeSpan time)
        {
			// A zero span makes the ramp infinite or NaN.
			return new VolumeFlowRate(VolumeFlow.FromMilPerMinute(milPerMinute / time.TotalMinutes));
        }

		/// <summary>Create VolumeFlowRate from mil per minute per minute.</summary>
		/// <param name="milPerMinutePerMinute">mil/min/min</param>
		/// <returns>A VolumeFlowRate</returns>
		public static VolumeFlowRate FromMilPerMinutePerMinute(double milPerMinutePerMinute)
        {
			return new VolumeFlowRate(VolumeFlow.FromMilPerMinute(milPerMinutePerMinute));
        }
		#endregion

		/// <summary>Formatted representation of VolumeFlowRate.</summary>
		/// <returns>string</returns>
		public override string ToString()
		{
			// Always shows the per-minute change with two decimals.
			return String.Format("{0:F2} mL/min/min", this.PerMinute.MilPerMinute);
		}

		#region IValueRate<VolumeFlow,VolumeFlow> Members
		/// <summary>Multiply by a timespan.</summary>
		/// <param name="time">The timespan.</param>
		/// <returns></returns>
		public VolumeFlow Multiply(TimeSpan time)
        {
			// The ramp times elapsed minutes gives the flow change: 2 mL/min/min over 30 s gives 1
			// mL/min.
			return VolumeFlow.FromMilPerMinute(this.PerMinute.MilPerMinute * time.TotalMinutes);
        }

		/// <summary>Calculates a timespan over which this rate would increment the span to the specified VolumeFlow.</summary>
		/// <param name="span">The span.</param>
		/// <returns></returns>
		public TimeSpan CalcTime(VolumeFlow span)
        {
			// Both signs are dropped, so a falling ramp still takes positive time. For
			// example, reaching 5 mL/min at 2 mL/min/min takes 2.5 minutes. A zero ramp makes the
			// minutes infinite or NaN, which TimeSpan.FromMinutes rejects with an exception.
			return TimeSpan.FromMinutes(Math.Abs(span.MilPerMinute / this.PerMinute.MilPerMinute));
        }
		#endregion
	}
}
