// Stand-in for the test-control server (CTI) that SoltaDor.Core talks to: one channel of its test equipment.
// The real server commands the equipment and cannot be had here; this one keeps what is assigned to each channel
// and the test it runs, and works its values out from that state and the time it has run.
using SoltaDor.Core;
using System;
using System.Collections.Generic;

namespace CtiStub
{
    /// <summary>One channel: what is assigned to it, the test it runs, its meta variables and test object parameters.</summary>
    public class CtiChannel
    {
        public readonly int Index;
        public VelnorioCommandGetChannelDataFeed.ChannelStatus Status = VelnorioCommandGetChannelDataFeed.ChannelStatus.Idle;
        public string Schedule = "", Barcode = "", TestName = "", Creator = "", Comment = "", ExitCondition = "";
        public string CanConfig = "", SmbConfig = "", Chart = "", TestObject = "";
        public bool Anonymous;
        public float Capacity;
        public uint Step, Cycle;
        public int TestID;
        public DateTime StartTime;
        /// <summary>Meta variables by code (ETE_METAVARIABLE_CODE).</summary>
        public readonly Dictionary<int, double> Meta = new Dictionary<int, double>();
        /// <summary>Test object parameters by VelnorioCommandUpdateParameterFeed.EParameterDataType.</summary>
        public readonly Dictionary<int, double> Parameters = new Dictionary<int, double>();

        double m_TestTime, m_StepTime, m_ChargeCapacity;
        DateTime m_Mark = DateTime.Now;

        public CtiChannel(int index)
        {
            Index = index;
        }

        public bool Running => Status == VelnorioCommandGetChannelDataFeed.ChannelStatus.Charge;
        /// <summary>A running channel charges at 1C of the capacity assigned with its schedule.</summary>
        public float Current => Running ? Capacity : 0f;
        /// <summary>The cell rests at 3.0 V plus 0.1 V a channel index and shows the drop over 50 mOhm while charging.</summary>
        public float Voltage => 3.0f + 0.1f * Index + 0.05f * Current;
        public double TestTime { get { Mark(); return m_TestTime; } }
        public double StepTime { get { Mark(); return m_StepTime; } }
        public double ChargeCapacity { get { Mark(); return m_ChargeCapacity; } }

        // adds the time run since the last mark
        void Mark()
        {
            DateTime now = DateTime.Now;
            if (Running)
            {
                double dt = (now - m_Mark).TotalSeconds;
                m_TestTime += dt;
                m_StepTime += dt;
                m_ChargeCapacity += Current * dt / 3600;
            }
            m_Mark = now;
        }

        /// <summary>Starts a test at the given step with the times and capacity it has already run.</summary>
        public void Begin(string testName, uint step, uint cycle, double testTime, double stepTime, double chargeCapacity)
        {
            Mark();
            TestName = testName;
            Step = Math.Max(1, step);
            Cycle = Math.Max(1, cycle);
            m_TestTime = testTime;
            m_StepTime = stepTime;
            m_ChargeCapacity = chargeCapacity;
            StartTime = DateTime.Now;
            ExitCondition = "";
            Status = VelnorioCommandGetChannelDataFeed.ChannelStatus.Charge;
        }

        /// <summary>Runs the stopped test on from where it stopped.</summary>
        public void Run()
        {
            Mark();
            ExitCondition = "";
            Status = VelnorioCommandGetChannelDataFeed.ChannelStatus.Charge;
        }

        public void Halt(string exitCondition)
        {
            Mark();
            ExitCondition = exitCondition;
            Status = VelnorioCommandGetChannelDataFeed.ChannelStatus.Idle;
        }

        public void Jump(uint step)
        {
            Mark();
            Step = step;
            m_StepTime = 0;
        }

        public float MetaValue(int code) => Meta.TryGetValue(code, out double v) ? (float)v : 0f;
        public float Parameter(int type) => Parameters.TryGetValue(type, out double v) ? (float)v : 0f;
    }
}
