/*
 * Holds one channel's start or resume state as a mutable struct and repackages it for other code
 * in the assembly. GetResumeData builds one THIRD_PARTY_RESUME_DATA record. GetDWORDItems and
 * GetQWORDItems build lists of meta-code/value pairs, split by whether the value goes into
 * i32Value or fValue, or into dValue. Callers fill the public fields and then call whichever
 * converters they need. Each converter reads the fields at call time and returns a new object, so
 * a later field change does not alter an earlier result. Reset clears the values between uses, and
 * struct copies are filled and reset independently.
 */
using static SoltaDor.Core.Commom.VelnorioStruct;
using System;
using System.Collections.Generic;


namespace SoltaDor.Core
{
    public struct StartResumeEx
    {
        /// <summary>
        /// channelIndex, TestID, TestNames and Schedules identify the run: none of the three
        /// converters reads them, and Reset leaves them as they are.
        /// </summary>
        public uint channelIndex;
        public int TestID;
        public string TestNames;
        public string Schedules;

        /// <summary>
        /// The step number is emitted only as the MetaCode_PV_StepIndex item of GetDWORDItems, cast
        /// to int, because GetResumeData does not copy it.
        /// </summary>
        public UInt32 nSelectSteps;
        public UInt32 Cycle;
        /// <summary>
        /// The Double fields from TestTime through TC_DEnergy2, plus the two capacity-time fields,
        /// are exactly the values that GetQWORDItems emits through dValue.
        /// </summary>
        public Double TestTime;
        public Double StepTime;
        public Double CCapacity;
        public Double DCapacity;
        public Double CEnergy;
        public Double DEnergy;
        public Double TC_Time1;
        public Double TC_Time2;
        public Double TC_Time3;
        public Double TC_Time4;
        public Double TC_CCapacity1;
        public Double TC_CCapacity2;
        public Double TC_DCapacity1;
        public Double TC_DCapacity2;
        public Double TC_CEnergy1;
        public Double TC_CEnergy2;
        public Double TC_DEnergy1;
        public Double TC_DEnergy2;
        /// <summary>
        /// All eight counters go into GetDWORDItems as MetaCode_TC_Counter1 to 8, but GetResumeData
        /// copies only the first four.
        /// </summary>
        public Single MV_Counter1;
        public Single MV_Counter2;
        public Single MV_Counter3;
        public Single MV_Counter4;
        public Single MV_Counter5;
        public Single MV_Counter6;
        public Single MV_Counter7;
        public Single MV_Counter8;
        /// <summary>
        /// These two Double values are carried by both GetResumeData and GetQWORDItems.
        /// </summary>
        public Double ChargeCapacityTime;
        public Double DischargeCapacityTime;

        /// <summary>
        /// Sixteen Single user values are emitted as MetaCode_MV_UD1 to 16 by GetDWORDItems and
        /// copied one to one by GetResumeData.
        /// </summary>
        public Single MVUD1;
        public Single MVUD2;
        public Single MVUD3;
        public Single MVUD4;
        public Single MVUD5;
        public Single MVUD6;
        public Single MVUD7;
        public Single MVUD8;
        public Single MVUD9;
        public Single MVUD10;
        public Single MVUD11;
        public Single MVUD12;
        public Single MVUD13;
        public Single MVUD14;
        public Single MVUD15;
        public Single MVUD16;

        /// <summary>
        /// 重置数据.
        /// </summary>
        public void Reset()
        {
            // Every numeric field is set to zero, so after Reset the converters still return
            // full-length lists with all values 0, for example 26 items from GetDWORDItems. The
            // identifying fields are not cleared, so the struct stays tied to the same channel and
            // test.
            nSelectSteps = 0;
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
            MV_Counter1 = 0;
            MV_Counter2 = 0;
            MV_Counter3 = 0;
            MV_Counter4 = 0;
            MV_Counter5 = 0;
            MV_Counter6 = 0;
            MV_Counter7 = 0;
            MV_Counter8 = 0;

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

        /// <summary>
        /// Builds a new flat record by copying fields of the same name. nSelectSteps, MV_Counter5
        /// to MV_Counter8 and the identifying fields are not copied, so code that needs them must
        /// use GetDWORDItems or read the struct directly.
        /// </summary>
        internal THIRD_PARTY_RESUME_DATA GetResumeData()
        {
            return new THIRD_PARTY_RESUME_DATA()
            {
                Cycle = Cycle,
                TestTime = TestTime,
                StepTime = StepTime,
                CCapacity = CCapacity,
                DCapacity = DCapacity,
                CEnergy = CEnergy,
                DEnergy = DEnergy,
                TC_Time1 = TC_Time1,
                TC_Time2 = TC_Time2,
                TC_Time3 = TC_Time3,
                TC_Time4 = TC_Time4,
                TC_CCapacity1 = TC_CCapacity1,
                TC_CCapacity2 = TC_CCapacity2,
                TC_DCapacity1 = TC_DCapacity1,
                TC_DCapacity2 = TC_DCapacity2,
                TC_CEnergy1 = TC_CEnergy1,
                TC_CEnergy2 = TC_CEnergy2,
                TC_DEnergy1 = TC_DEnergy1,
                TC_DEnergy2 = TC_DEnergy2,
                MV_Counter1 = MV_Counter1,
                MV_Counter2 = MV_Counter2,
                MV_Counter3 = MV_Counter3,
                MV_Counter4 = MV_Counter4,
                ChargeCapacityTime = ChargeCapacityTime,
                DischargeCapacityTime = DischargeCapacityTime,
                MVUD1 = MVUD1,
                MVUD2 = MVUD2,
                MVUD3 = MVUD3,
                MVUD4 = MVUD4,
                MVUD5 = MVUD5,
                MVUD6 = MVUD6,
                MVUD7 = MVUD7,
                MVUD8 = MVUD8,
                MVUD9 = MVUD9,
                MVUD10 = MVUD10,
                MVUD11 = MVUD11,
                MVUD12 = MVUD12,
                MVUD13 = MVUD13,
                MVUD14 = MVUD14,
                MVUD15 = MVUD15,
                MVUD16 = MVUD16
            };
        }

        /// <summary>
        /// Returns a new list of 26 entries in a fixed order: cycle index, step index, MVUD1 to
        /// MVUD16, then MV_Counter1 to MV_Counter8. Each entry sets only one value member: the two
        /// indices use i32Value and all the others use fValue, so a reader must pick the member
        /// that matches the code. The count and order are the same on every call, whatever the
        /// field values.
        /// </summary>
        internal  List<METAVARIABLE_DWORD> GetDWORDItems()
        {
           List< METAVARIABLE_DWORD> items = new List<METAVARIABLE_DWORD>();
            // Cycle and nSelectSteps are uint. In the default unchecked context, the cast to int
            // keeps 3 as 3, but wraps values above int.MaxValue, so 4294967295 becomes -1.
            items.Add(new METAVARIABLE_DWORD()
            {
                MetaCode = ETE_METAVARIABLE_CODE.MetaCode_PV_CycleIndex,
                i32Value = (int)Cycle
            });
            items.Add(new METAVARIABLE_DWORD()
            {
                MetaCode = ETE_METAVARIABLE_CODE.MetaCode_PV_StepIndex,
                i32Value = (int)nSelectSteps
            });
            // User values pass unchanged from Single fields into fValue, one entry per field in
            // index order.
            items.Add(new METAVARIABLE_DWORD()
            {
                MetaCode = ETE_METAVARIABLE_CODE.MetaCode_MV_UD1,
                fValue = MVUD1
            });
            items.Add(new METAVARIABLE_DWORD()
            {
                MetaCode = ETE_METAVARIABLE_CODE.MetaCode_MV_UD2,
                fValue = MVUD2
            });
            items.Add(new METAVARIABLE_DWORD()
            {
                MetaCode = ETE_METAVARIABLE_CODE.MetaCode_MV_UD3,
                fValue = MVUD3
            });
            items.Add(new METAVARIABLE_DWORD()
            {
                MetaCode = ETE_METAVARIABLE_CODE.MetaCode_MV_UD4,
                fValue = MVUD4
            });
            items.Add(new METAVARIABLE_DWORD()
            {
                MetaCode = ETE_METAVARIABLE_CODE.MetaCode_MV_UD5,
                fValue = MVUD5
            });
            items.Add(new METAVARIABLE_DWORD()
            {
                MetaCode = ETE_METAVARIABLE_CODE.MetaCode_MV_UD6,
                fValue = MVUD6
            });
            items.Add(new METAVARIABLE_DWORD()
            {
                MetaCode = ETE_METAVARIABLE_CODE.MetaCode_MV_UD7,
                fValue = MVUD7
            });
            items.Add(new METAVARIABLE_DWORD()
            {
                MetaCode = ETE_METAVARIABLE_CODE.MetaCode_MV_UD8,
                fValue = MVUD8
            });
            items.Add(new METAVARIABLE_DWORD()
            {
                MetaCode = ETE_METAVARIABLE_CODE.MetaCode_MV_UD9,
                fValue = MVUD9
            });
            items.Add(new METAVARIABLE_DWORD()
            {
                MetaCode = ETE_METAVARIABLE_CODE.MetaCode_MV_UD10,
                fValue = MVUD10
            });
            items.Add(new METAVARIABLE_DWORD()
            {
                MetaCode = ETE_METAVARIABLE_CODE.MetaCode_MV_UD11,
                fValue = MVUD11
            });
            items.Add(new METAVARIABLE_DWORD()
            {
                MetaCode = ETE_METAVARIABLE_CODE.MetaCode_MV_UD12,
                fValue = MVUD12
            });
            items.Add(new METAVARIABLE_DWORD()
            {
                MetaCode = ETE_METAVARIABLE_CODE.MetaCode_MV_UD13,
                fValue = MVUD13
            });
            items.Add(new METAVARIABLE_DWORD()
            {
                MetaCode = ETE_METAVARIABLE_CODE.MetaCode_MV_UD14,
                fValue = MVUD14
            });
            items.Add(new METAVARIABLE_DWORD()
            {
                MetaCode = ETE_METAVARIABLE_CODE.MetaCode_MV_UD15,
                fValue = MVUD15
            });
            items.Add(new METAVARIABLE_DWORD()
            {
                MetaCode = ETE_METAVARIABLE_CODE.MetaCode_MV_UD16,
                fValue = MVUD16
            });
            // The MV_Counter fields map onto TC_Counter meta codes, in index order 1 to 8, after
            // all sixteen user values.
            items.Add(new METAVARIABLE_DWORD()
            {
                MetaCode = ETE_METAVARIABLE_CODE.MetaCode_TC_Counter1,
                fValue = MV_Counter1
            });
            items.Add(new METAVARIABLE_DWORD()
            {
                MetaCode = ETE_METAVARIABLE_CODE.MetaCode_TC_Counter2,
                fValue = MV_Counter2
            });
            items.Add(new METAVARIABLE_DWORD()
            {
                MetaCode = ETE_METAVARIABLE_CODE.MetaCode_TC_Counter3,
                fValue = MV_Counter3
            });
            items.Add(new METAVARIABLE_DWORD()
            {
                MetaCode = ETE_METAVARIABLE_CODE.MetaCode_TC_Counter4,
                fValue = MV_Counter4
            });
            items.Add(new METAVARIABLE_DWORD()
            {
                MetaCode = ETE_METAVARIABLE_CODE.MetaCode_TC_Counter5,
                fValue = MV_Counter5
            });
            items.Add(new METAVARIABLE_DWORD()
            {
                MetaCode = ETE_METAVARIABLE_CODE.MetaCode_TC_Counter6,
                fValue = MV_Counter6
            });
            items.Add(new METAVARIABLE_DWORD()
            {
                MetaCode = ETE_METAVARIABLE_CODE.MetaCode_TC_Counter7,
                fValue = MV_Counter7
            });
            items.Add(new METAVARIABLE_DWORD()
            {
                MetaCode = ETE_METAVARIABLE_CODE.MetaCode_TC_Counter8,
                fValue = MV_Counter8
            });
            return items;
        }

        /// <summary>
        /// Returns a new list of 20 entries, each setting only dValue. First come the eight PV
        /// totals: test time, step time, charge and discharge capacity, charge and discharge
        /// energy, and charge and discharge capacity time. Then come the TC capacities, the TC
        /// energies and the four TC timers. Every value is a Double copied unchanged. A caller that
        /// sends both lists gets 46 items: 26 from GetDWORDItems and 20 from here.
        /// </summary>
        internal  List<METAVARIABLE_QWORD> GetQWORDItems()
        {
            List<METAVARIABLE_QWORD> items = new List<METAVARIABLE_QWORD>();
            items.Add(new METAVARIABLE_QWORD()
            {
                MetaCode = ETE_METAVARIABLE_CODE.MetaCode_PV_TestTime,
                dValue = TestTime
            });
            items.Add(new METAVARIABLE_QWORD()
            {
                MetaCode = ETE_METAVARIABLE_CODE.MetaCode_PV_Steptime,
                dValue = StepTime
            });
            items.Add(new METAVARIABLE_QWORD()
            {
                MetaCode = ETE_METAVARIABLE_CODE.MetaCode_PV_ChargeCapacity,
                dValue = CCapacity
            });
            items.Add(new METAVARIABLE_QWORD()
            {
                MetaCode = ETE_METAVARIABLE_CODE.MetaCode_PV_DischargeCapacity,
                dValue = DCapacity
            });
            items.Add(new METAVARIABLE_QWORD()
            {
                MetaCode = ETE_METAVARIABLE_CODE.MetaCode_PV_ChargeEnergy,
                dValue = CEnergy
            });
            items.Add(new METAVARIABLE_QWORD()
            {
                MetaCode = ETE_METAVARIABLE_CODE.MetaCode_PV_DischargeEnergy,
                dValue = DEnergy
            });
            // The capacity times follow the PV energies and come ahead of every TC code, so all
            // eight PV entries stay together.
            items.Add(new METAVARIABLE_QWORD()
            {
                MetaCode = ETE_METAVARIABLE_CODE.MetaCode_PV_ChargeCapacityTime,
                dValue = ChargeCapacityTime
            });
            items.Add(new METAVARIABLE_QWORD()
            {
                MetaCode = ETE_METAVARIABLE_CODE.MetaCode_PV_DischargeCapacityTime,
                dValue = DischargeCapacityTime
            });
            // The TC capacities go in pairs: charge 1 and 2, then discharge 1 and 2, followed by
            // the energies in the same pattern.
            items.Add(new METAVARIABLE_QWORD()
            {
                MetaCode = ETE_METAVARIABLE_CODE.MetaCode_TC_ChargeCapacity1,
                dValue = TC_CCapacity1
            });
            items.Add(new METAVARIABLE_QWORD()
            {
                MetaCode = ETE_METAVARIABLE_CODE.MetaCode_TC_ChargeCapacity2,
                dValue = TC_CCapacity2
            });   
            items.Add(new METAVARIABLE_QWORD()
            {
                MetaCode = ETE_METAVARIABLE_CODE.MetaCode_TC_DischargeCapacity1,
                dValue = TC_DCapacity1
            });
            items.Add(new METAVARIABLE_QWORD()
            {
                MetaCode = ETE_METAVARIABLE_CODE.MetaCode_TC_DischargeCapacity2,
                dValue = TC_DCapacity2
            });
            items.Add(new METAVARIABLE_QWORD()
            {
                MetaCode = ETE_METAVARIABLE_CODE.MetaCode_TC_ChargeEnergy1,
                dValue = TC_CEnergy1
            });
            items.Add(new METAVARIABLE_QWORD()
            {
                MetaCode = ETE_METAVARIABLE_CODE.MetaCode_TC_ChargeEnergy2,
                dValue = TC_CEnergy2
            });
            items.Add(new METAVARIABLE_QWORD()
            {
                MetaCode = ETE_METAVARIABLE_CODE.MetaCode_TC_DischargeEnergy1,
                dValue = TC_DEnergy1
            });
            items.Add(new METAVARIABLE_QWORD()
            {
                MetaCode = ETE_METAVARIABLE_CODE.MetaCode_TC_DischargeEnergy2,
                dValue = TC_DEnergy2
            });
            // The timers TC_Time1 to TC_Time4 come last in the list, although they are declared
            // first among the TC fields.
            items.Add(new METAVARIABLE_QWORD()
            {
                MetaCode = ETE_METAVARIABLE_CODE.MetaCode_TC_Timer1,
                dValue = TC_Time1
            });
            items.Add(new METAVARIABLE_QWORD()
            {
                MetaCode = ETE_METAVARIABLE_CODE.MetaCode_TC_Timer2,
                dValue = TC_Time2
            });
            items.Add(new METAVARIABLE_QWORD()
            {
                MetaCode = ETE_METAVARIABLE_CODE.MetaCode_TC_Timer3,
                dValue = TC_Time3
            });
            items.Add(new METAVARIABLE_QWORD()
            {
                MetaCode = ETE_METAVARIABLE_CODE.MetaCode_TC_Timer4,
                dValue = TC_Time4
            });
            return items;
        }
    }
}
