/*
 * Holds per-channel resume data. Each ResumeDatalInfo has the channel identity, test metadata
 * strings and a RESUME_DATA struct. That struct holds cycle and step position, times, capacities,
 * energies, the TC timers and counters, and sixteen user MV values. Reset clears only the numbers
 * in that struct, so the channel, names, steps and other strings are kept. The outer list starts
 * empty, and callers add one entry per channel.
 */
using System.Collections.Generic;

namespace SoltaDor.Core
{
	public class VelnorioCommandGetResumeDataFeed : VelnorioCommand
	{
		public class ResumeDatalInfo
		{
			/// <summary>
			/// One shared static instance. Its fields are public and writable, so a write made
			/// through Empty is seen by every piece of code that reads Empty.
			/// </summary>
			public static readonly ResumeDatalInfo Empty = new ResumeDatalInfo();

            /// <summary>
            /// A value type held directly in the ResumeData field. Calling Reset through that field
            /// changes the stored struct, but calling it on a copy only clears the copy.
            /// </summary>
            public struct RESUME_DATA
			{
				public int TestID;									// Test_Id
				public uint Cycle;									// Cycle
				public uint StepIndex;								// Step_Index
				public double TestTime;								// Test_Time
				public double StepTime;								// Step_Time
				public double CCapacity;							// Charge_Capacity
				public double DCapacity;							// Discharge_Capacity
				public double CEnergy;								// Charge_Energy
				public double DEnergy;								// Discharge_Energy
				public double TC_Time1;                             // timerCnt1
				public double TC_Time2;                             // timerCnt2
				public double TC_Time3;                             // timerlocalCnt
				public double TC_Time4;                             // backupTimerCnt
				public double TC_CCapacity1;                        // cyclecntLocal
				public double TC_CCapacity2;                        // capacity
				public double TC_DCapacity1;                        // i
				public double TC_DCapacity2;                        // j
				public double TC_CEnergy1;                          // capacityAh
				public double TC_CEnergy2;                          // capacityWh
				public double TC_DEnergy1;                          // cyclecnt
				public double TC_DEnergy2;                          // logKeep
				/// <summary>
				/// The TC counters and MV_UD values are float, while the times, capacities,
				/// energies and TC timers are double.
				/// </summary>
				public float TC_Counter1;                           // TEST3Counter1
				public float TC_Counter2;                           // TEST3Counter2
				public float TC_Counter3;                           // TEST3Counter3
				public float TC_Counter4;                           // TEST3Counter4
				public float TC_Counter5;                           // TEST3Counter5
				public float TC_Counter6;                           // TEST3Counter6
				public float TC_Counter7;                           // TEST3Counter7
				public float TC_Counter8;                           // TEST3Counter8
				public double ChargeCapacityTime;                   // Charge_Capacity_Time
				public double DischargeCapacityTime;                // Discharge_Capacity_Time
				public float MVUD1;                                 // MV_UD1
				public float MVUD2;                                 // MV_UD2
				public float MVUD3;                                 // MV_UD3
				public float MVUD4;                                 // MV_UD4
				public float MVUD5;                                 // MV_UD5
				public float MVUD6;                                 // MV_UD6
				public float MVUD7;                                 // MV_UD7
				public float MVUD8;                                 // MV_UD8
				public float MVUD9;                                 // MV_UD9
				public float MVUD10;                                // MV_UD10
				public float MVUD11;                                // MV_UD11
				public float MVUD12;                                // MV_UD12
				public float MVUD13;                                // MV_UD13
				public float MVUD14;                                // MV_UD14
				public float MVUD15;                                // MV_UD15
				public float MVUD16;                                // MV_UD16

				/// <summary>
				/// Sets every field except TestID to zero. TestID keeps whatever value it had
				/// before.
				/// </summary>
				public void Reset()
				{
					StepIndex = 0;
					Cycle = 0;
					TestTime = 0;
					StepTime = 0;
					CCapacity = 0;
					DCapacity = 0;
					CEnergy = 0;
					DEnergy = 0;
					TC_Time1 = 0;
					TC_Time2 = 0;
					TC_Time3 = 0;
					TC_Time4 = 0;
					TC_CCapacity1 = 0;
					TC_CCapacity2 = 0;
					TC_DCapacity1 = 0;
					TC_DCapacity2 = 0;
					TC_CEnergy1 = 0;
					TC_CEnergy2 = 0;
					TC_DEnergy1 = 0;
					TC_DEnergy2 = 0;
					TC_Counter1 = 0;
					TC_Counter2 = 0;
					TC_Counter3 = 0;
					TC_Counter4 = 0;
					TC_Counter5 = 0;
					TC_Counter6 = 0;
					TC_Counter7 = 0;
					TC_Counter8 = 0;
					ChargeCapacityTime = 0;
					DischargeCapacityTime = 0;
					MVUD1 = 0;
					MVUD2 = 0;
					MVUD3 = 0;
					MVUD4 = 0;
					MVUD5 = 0;
					MVUD6 = 0;
					MVUD7 = 0;
					MVUD8 = 0;
					MVUD9 = 0;
					MVUD10 = 0;
					MVUD11 = 0;
					MVUD12 = 0;
					MVUD13 = 0;
					MVUD14 = 0;
					MVUD15 = 0;
					MVUD16 = 0;
				}
			}

			/// <summary>
			/// Starts at 0xFFFFFFFF (uint.MaxValue) instead of 0, so an entry whose channel was
			/// never set does not look like channel 0.
			/// </summary>
			public uint Channel = 0xFFFFFFFF;						// Channel
			public uint channelCode;								// Specific D/A channel code for monitoring
			public string TestName;									// TestName of ResumeData
			/// <summary>
			/// Starts null, not empty, so check for null before reading the steps.
			/// </summary>
			public List<string> Steps = null;						// Step     of ResumeData
			public string Schedule;									// Schedule file path of ResumeData
			public string Createor;									// Createor of ResumeData
			public string Comment;									// Comment of ResumeData
			public string StartTime;								// StartTime of Test
			public RESUME_DATA ResumeData;							// RESUME_DATA

			/// <summary>
			/// Only passes the call to ResumeData.Reset. ResumeData is a field, not a property, so
			/// the stored struct is cleared in place, and Channel, channelCode and all string
			/// members keep their values.
			/// </summary>
			public void Reset()
			{
				ResumeData.Reset();
			}
		}

		/// <summary>
		/// Starts empty, not null.
		/// </summary>
		public List<ResumeDatalInfo> m_Channels = new List<ResumeDatalInfo>();
	}
}
