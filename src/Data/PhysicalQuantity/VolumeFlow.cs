using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Brimerel.GCMS.Data.PhysicalQuantity
{
    /// <summary>VolumeFlow</summary>
    /// <remarks>Internally stored as mL/min.</remarks>
    [DataContractAttribute]
    public struct VolumeFlow : IValue<VolumeFlow, VolumeFlow>, IValueSpan<VolumeFlow, VolumeFlow>
    {
		/// <summary>Zero</summary>
        public static readonly VolumeFlow Zero = new VolumeFlow(0);

		/// <summary>mL/min</summary>
        private double m_flow;

		/// <summary>Constructor</summary>
		/// <param name="volume"></param>
		/// <param name="time"></param>
		public VolumeFlow(Volume volume, TimeSpan time) 
        {
			// The value is stored as mL/min, so milliliters are divided by minutes: 3 mL over 90 s
			// gives 2 mL/min. A zero span yields Infinity or NaN.
			this.m_flow = volume.Milliliters / time.TotalMinutes;
        }

		/// <summary>Constructor</summary>
		/// <param name="flow"></param>
		private VolumeFlow(double flow)
		{
			this.m_flow = flow;
		}

		///<summary>MilPerMinute</summary> 
		[DataMember]
        public double MilPerMinute
		{
			// This is the only DataMember and the only property XmlSerializer writes.
			// LitersPerSecond is derived from it.
			get { return m_flow; }
			set { m_flow = value; }
		}

		///<summary>LitersPerSecond</summary> 
		[XmlIgnoreAttribute]
        public double LitersPerSecond
		{
			// 60000 is 1000 mL per liter times 60 s per minute, so 1 mL/min is about 1.667e-5 L/s.
			get { return this.m_flow / 60000.0; }
			set { this.m_flow = value * 60000.0; }
		}

		#region OPERATORS

		/// <summary>Add VolumeFlows.</summary>
		/// <param name="value1">arg1</param>
		/// <param name="value2">arg2</param>
		/// <returns>A VolumeFlow</returns>
		public static VolumeFlow operator +(VolumeFlow value1, VolumeFlow value2)
        {
            // The operators route through the IValue members, so operator and interface arithmetic
            // always give the same results.
            return value1.Add(value2);
        }

		/// <summary>Subtract VolumeFlows.</summary>
		/// <param name="value1">arg1</param>
		/// <param name="value2">arg2</param>
		/// <returns>A VolumeFlow</returns>
		public static VolumeFlow operator -(VolumeFlow value1, VolumeFlow value2)
        {
            return value1.Subtract(value2);
        }

		/// <summary>VolumeFlow times double == VolumeFlow.</summary>
		/// <param name="value">VolumeFlow</param>
		/// <param name="scale">The scale factor.</param>
		/// <returns>A VoumeFlow</returns>
		public static VolumeFlow operator *(VolumeFlow value, double scale)
        {
            return value.Multiply(scale);
        }

		/// <summary>double times VolumeFlow == VolumeFlow.</summary>
		/// <param name="scale">The scale factor.</param>
		/// <param name="value">VolumeFlow</param>
		/// <returns>A VolumeFlow</returns>
		public static VolumeFlow operator *(double scale, VolumeFlow value)
        {
            return value.Multiply(scale);
        }

		/// <summary>VolumeFlow divided by a double == VolumeFlow.</summary>
		/// <param name="value">VolumeFlow</param>
		/// <param name="scale">The scale factor.</param>
		/// <returns>A VolumeFlow</returns>
		public static VolumeFlow operator /(VolumeFlow value, double scale)
        {
			// Division is done as multiplication by the reciprocal. A zero scale gives an infinite
			// or NaN flow.
			return value.Multiply(1.0 / scale);
        }

		/// <summary>Divide VolumeFlows.</summary>
		/// <param name="value1">arg1</param>
		/// <param name="value2">arg2</param>
		/// <returns>A double</returns>
		public static double operator /(VolumeFlow value1, VolumeFlow value2)
        {
            // A dimensionless ratio. A zero divisor gives Infinity or NaN.
            return value1.MilPerMinute / value2.MilPerMinute;
        }
		#endregion

		#region signals and times 
		//IValueSpan<VolumeFlow, VolumeFlow>

		/// <summary>VolumeFlow times time equals volume.</summary>
		/// <param name="flow">VolumeFlow.</param>
		/// <param name="time">TimeSpan</param>
		/// <returns>Volume</returns>
		public static Volume operator *(VolumeFlow flow, TimeSpan time)
        {
			// Converts to L/s and multiplies by seconds: 2 mL/min for 90 s gives 0.003 L.
			return Volume.FromLiters(flow.LitersPerSecond * time.TotalSeconds);
        }

		/// <summary>time times VolumeFlow equals volume.</summary>
		/// <param name="time">TimeSpan</param>
		/// <param name="flow">VolumeFlow.</param>
		/// <returns>Volume</returns>
		public static Volume operator *(TimeSpan time, VolumeFlow flow)
        {
			return Volume.FromLiters(flow.LitersPerSecond * time.TotalSeconds);
        }

		/// <summary>VolumeFlow times rate.</summary>
		/// <param name="flow">VolumeFlow.</param>
		/// <param name="rate">Rate.</param>
		/// <returns>VolumeFlowRate</returns>
		public static VolumeFlowRate operator *(VolumeFlow flow, Rate rate)
        {
            // The rate is taken per minute, so the product is in mL/min per minute. For example, 1
            // mL/min at 0.5 Hz (30 per minute) gives 30 mL/min/min.
            return VolumeFlowRate.FromMilPerMinutePerMinute(flow.MilPerMinute * rate.PerMinute);
        }

		/// <summary>Rate times VolumeFlow.</summary>
		/// <param name="rate">Rate.</param>
		/// <param name="flow">VolumeFlow.</param>
		/// <returns>VolumeFlowRate</returns>
		public static VolumeFlowRate operator *(Rate rate, VolumeFlow flow)
        {
            return VolumeFlowRate.FromMilPerMinutePerMinute(flow.MilPerMinute * rate.PerMinute);
        }

		/// <summary>VolumeFlow divided by time.</summary>
		/// <param name="flow">VolumeFlow.</param>
		/// <param name="time">TimeSpan.</param>
		/// <returns>VolumeFlowRate</returns>
		public static VolumeFlowRate operator /(VolumeFlow flow, TimeSpan time)
        {
			// The change in flow over a span: 4 mL/min over 2 minutes gives a ramp of 2
			// mL/min/min.
			return VolumeFlowRate.FromMilPerMinute(flow.MilPerMinute, time);
        }
		#endregion

		#region STATIC METHODS

		/// <summary>Create VolumeFlow from MilPerMinute.</summary>
		/// <param name="milPerMinute">milPerMinute</param>
		/// <returns>A VolumeFlow</returns>
		public static VolumeFlow FromMilPerMinute(double milPerMinute)
        {
			return new VolumeFlow(milPerMinute);
        }

		/// <summary>Creat VolumeFlow from LitersPerSecond.</summary>
		/// <param name="litersPerSecond">litersPerSecond</param>
		/// <returns>A VolumeFlow</returns>
		public static VolumeFlow FromLitersPerSecond(double litersPerSecond)
        {
            // The same 60000 factor as LitersPerSecond, applied the other way.
            return VolumeFlow.FromMilPerMinute(litersPerSecond * 60000);
        }
		#endregion

		/// <summary>ToString</summary>
		/// <returns></returns>
		public override string ToString()
		{
			// Fixed at two decimals in mL/min, so flows below 0.005 mL/min print as 0.00.
			return String.Format("{0:F2} mL/min", this.MilPerMinute);
		}

		#region IValue<VolumeFlow,VolumeFlow> Members

		/// <summary>Add a span.</summary>
		/// <param name="span">The span.</param>
		/// <returns></returns>
		public VolumeFlow Add(VolumeFlow span)
        {
			return FromMilPerMinute(this.MilPerMinute + span.MilPerMinute);
        }

		/// <summary>Subtract a span.</summary>
		/// <param name="value">The span.</param>
		/// <returns></returns>
		public VolumeFlow Subtract(VolumeFlow value)
        {
			return FromMilPerMinute(this.MilPerMinute - value.MilPerMinute);
        }

		/// <summary>Multiply a scale factor.</summary>
		/// <param name="scale">The scale factor.</param>
		/// <returns></returns>
		public VolumeFlow Multiply(double scale)
        {
			return FromMilPerMinute(this.MilPerMinute * scale);
        }

		/// <summary>Divide a span.</summary>
		/// <param name="span">The span.</param>
		/// <returns></returns>
		public double Divide(VolumeFlow span)
        {
			// A dimensionless ratio. A zero divisor gives Infinity or NaN.
			return this.MilPerMinute / span.MilPerMinute;
        }
		#endregion
	}
}
