/*
 * Holds a reply of extended channel info: a list where each entry has a channel index, a chart
 * name and a record of test-object ratings.
 */
using System.Collections.Generic;

namespace SoltaDor.Core
{
	public class VelnorioCommandGetChannelInfoExFeed : VelnorioCommand
	{
		public enum GET_CHANNEL_TYPE : int
		{
			/// <summary>
			/// Selector values are 1 for all channels, 2 for running and 3 for unsafe.
			/// </summary>
			ALLCHANNEL = 1,
			RUNNING,
			UNSAFE
		}

		/// <summary>
		/// This is a struct, so changing a copy taken from ChannelInfo.TestObjectInfo leaves the
		/// stored value unchanged until the copy is assigned back.
		/// </summary>
		public struct TestObjectInfo
		{
			public string TestObjectName;

			public double MinVoltageCharge;
			public double MaxVoltageCharge;
			public double MaxCurrentCharge;
			public double NorminalCapacity;
			public double Mass;

			public double NominalVoltage;
			public double NominalCapacitance;
			public double NominalIR;
			public double SpecificCapacity;

			public bool IsAutoCalculate;
		}

		public class ChannelInfo
		{
			public ushort ChannelIndex;
			public string ChartName;
			public TestObjectInfo TestObjectInfo = new TestObjectInfo();
		}

		public List<ChannelInfo> m_Channels = new List<ChannelInfo>();
	}
}
