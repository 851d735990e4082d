/*
 * Describes a program of steps, each moving a quantity at a rate to a final value and then holding
 * it, and totals the time the program takes. Ramp is generic over value, span and rate types
 * linked by the IValue, IValueSpan and IValueRate interfaces. It gets a step's ramp time by
 * subtracting the start from the final value and asking the rate how long that span takes.
 * RampCollection walks its steps in order, and each step's final value becomes the next step's
 * start.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Diagnostics;

namespace Brimerel.GCMS.Data.PhysicalQuantity
{
    [DebuggerDisplay("Rate = {Rate}, Final = {FinalValue}, Hold = {HoldTime}")]
    public abstract class Ramp<TValue, TValueSpan, TValueRate>
        where TValue : IValue<TValue, TValueSpan>, new()
        where TValueSpan : IValueSpan<TValue, TValueSpan>, new()
        where TValueRate : IValueRate<TValue, TValueSpan>, new()
    {
        public TValueRate Rate { get; set; }
        public TValue FinalValue { get; set; }

        [XmlIgnore]
        public TimeSpan HoldTime { get; set; }


        protected Ramp()
        {
            this.Rate = new TValueRate();
            this.FinalValue = new TValue();
            this.HoldTime = TimeSpan.Zero;
        }

        public Ramp(TValueRate rate, TValue finalValue, TimeSpan holdTime)
        {
            this.Rate = rate;
            this.FinalValue = finalValue;
            this.HoldTime = holdTime;
        }


        /// <summary>
        /// HoldTime is [XmlIgnore] above and is written here as an xs:duration string, so 90
        /// seconds becomes "PT1M30S" and is read back through XmlConvert.ToTimeSpan.
        /// </summary>
        [XmlElement("HoldTime", DataType = "duration")]
        public string HoldTimeXml
        {
            get { return XmlConvert.ToString(this.HoldTime); }
            set { this.HoldTime = XmlConvert.ToTimeSpan(value); }
        }


        public TimeSpan CalcRampTime(TValue startValue)
        {
            return this.Rate.CalcTime(this.FinalValue.Subtract(startValue));
        }
    }


    public class RampCollection<TRamp, TValue, TValueSpan, TValueRate> : System.Collections.ObjectModel.Collection<TRamp>
        where TRamp : Ramp<TValue, TValueSpan, TValueRate>
        where TValue : IValue<TValue, TValueSpan>, new()
        where TValueSpan : IValueSpan<TValue, TValueSpan>, new()
        where TValueRate : IValueRate<TValue, TValueSpan>, new()
    {
        public TimeSpan TotalTime
        {
            get
            {
                TimeSpan time = TimeSpan.Zero;
                TValue startValue = new TValue();

                for (Int32 i = 0; i < this.Count; ++i)
                {
                    TRamp ramp = this[i];

                    // The first step has nothing before it, so only its hold counts and its rate
                    // is ignored. For example, a 2-minute first hold followed by 10 °C/min from 50
                    // °C to 200 °C with a 5-minute hold totals 2 + 15 + 5 = 22 minutes. An empty
                    // collection gives zero.
                    if (i > 0)
                        time += ramp.CalcRampTime(startValue);

                    time += ramp.HoldTime;

                    startValue = ramp.FinalValue;
                }

                return time;
            }
        }
    }
}
