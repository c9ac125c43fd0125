/*
 * Translates between the library's auxiliary channel type enum and the two MCU codes defined in
 * CMCUStruct: the channel type code and the meter data code. The two forward methods map each
 * supported type to its code and send everything else to a none value. The two reverse methods go
 * the other way, and the meter data one also reports, through an out flag, whether the code is a
 * time-derivative variant. The enums below keep fixed numeric values, with count markers after the
 * listed types, so the same number names the same kind across them.
 */
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Enumerate.Attributes;
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.MCU;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Auxiliary
{
    /// <summary>
    /// Auxiliary channel enumerations and conversions to and from MCU types
    /// </summary>
    public static class CAuxiliaryEnum
    {
        /// <summary>
        /// Converts an auxiliary channel type to the MCU channel type
        /// </summary>
        /// <param name="auxType"></param>
        /// <returns></returns>
        public static CMCUStruct.ETE_AUX_CHAN_TYPE AuxTypeToMCUChannelAuxType( EAuxiliaryChannelType auxType ) {
            // Only nine types have a channel code: PH, Density, Safety, CANBMS, SMB, None and the
            // count markers all fall to the default and yield None. Safety has no case here, yet
            // the reverse method below maps AUX_SAFETY back to Safety, so Safety does not survive
            // a round trip through this pair.
            switch( auxType ) {
                case EAuxiliaryChannelType.Voltage:
                    return CMCUStruct.ETE_AUX_CHAN_TYPE.AUX_VOLTAGE;
                case EAuxiliaryChannelType.Temperature:
                    return CMCUStruct.ETE_AUX_CHAN_TYPE.AUX_TEMPERATURE;
                case EAuxiliaryChannelType.Pressure:
                    return CMCUStruct.ETE_AUX_CHAN_TYPE.AUX_PRESSURE;
                case EAuxiliaryChannelType.FlowRate:
                    return CMCUStruct.ETE_AUX_CHAN_TYPE.AUX_FLOW_RATE;
                case EAuxiliaryChannelType.DI:
                    return CMCUStruct.ETE_AUX_CHAN_TYPE.AUX_DI;
                case EAuxiliaryChannelType.DO:
                    return CMCUStruct.ETE_AUX_CHAN_TYPE.AUX_DO;
                case EAuxiliaryChannelType.ExternalCharge:
                    return CMCUStruct.ETE_AUX_CHAN_TYPE.AUX_EXTERNALCHARGE;
                case EAuxiliaryChannelType.Humidity:
                    return CMCUStruct.ETE_AUX_CHAN_TYPE.AUX_HUMIDITY;
                case EAuxiliaryChannelType.AO:
                    return CMCUStruct.ETE_AUX_CHAN_TYPE.AUX_AO;
                default:
                    return CMCUStruct.ETE_AUX_CHAN_TYPE.None;
            }
        }

        /// <summary>
        /// Converts an auxiliary channel type to the MCU meter data type
        /// </summary>
        /// <param name="auxType"></param>
        /// <returns></returns>
        public static CMCUStruct.ETE_AUX_CHAN_METER_DATA AuxTypeToMCUAuxType( EAuxiliaryChannelType auxType ) {
            // Always returns the plain measurement code, never one of the derivative codes that
            // MCUAuxTypeToAuxType also accepts; for example Pressure yields AUX_PRESSURE_DATA, not
            // AUX_PRESSURE_DPDT_DATA. It covers the same nine types as AuxTypeToMCUChannelAuxType.
            switch( auxType ) {
                case EAuxiliaryChannelType.Voltage:
                    return CMCUStruct.ETE_AUX_CHAN_METER_DATA.AUX_VOLTAGE_DATA;
                case EAuxiliaryChannelType.Temperature:
                    return CMCUStruct.ETE_AUX_CHAN_METER_DATA.AUX_TEMPERATURE_DATA;
                case EAuxiliaryChannelType.Pressure:
                    return CMCUStruct.ETE_AUX_CHAN_METER_DATA.AUX_PRESSURE_DATA;
                case EAuxiliaryChannelType.FlowRate:
                    return CMCUStruct.ETE_AUX_CHAN_METER_DATA.AUX_FLOW_RATE_DATA;
                case EAuxiliaryChannelType.DI:
                    return CMCUStruct.ETE_AUX_CHAN_METER_DATA.AUX_DI_DATA;
                case EAuxiliaryChannelType.DO:
                    return CMCUStruct.ETE_AUX_CHAN_METER_DATA.AUX_DO_DATA;
                case EAuxiliaryChannelType.ExternalCharge:
                    return CMCUStruct.ETE_AUX_CHAN_METER_DATA.AUX_EXTERNALCHARGE_DATA;
                case EAuxiliaryChannelType.Humidity:
                    return CMCUStruct.ETE_AUX_CHAN_METER_DATA.AUX_HUMIDITY_DATA;
                case EAuxiliaryChannelType.AO:
                    return CMCUStruct.ETE_AUX_CHAN_METER_DATA.AUX_AO_DATA;
                // Unsupported types, including Safety and None, yield NONE, which is the meter
                // data enum's own no-match member.
                default:
                    return CMCUStruct.ETE_AUX_CHAN_METER_DATA.NONE;
            }
        }

        /// <summary>
        /// Converts an MCU channel type to the auxiliary channel type
        /// </summary>
        /// <param name="eAuxType"></param>
        /// <returns></returns>
        public static EAuxiliaryChannelType MCUAuxChannelTypeToAuxChannelType( CMCUStruct.ETE_AUX_CHAN_TYPE eAuxType ) {
            // Starts at None, so any code without a case below, including None itself, comes back
            // as None rather than throwing.
            EAuxiliaryChannelType channelType = EAuxiliaryChannelType.None;
            switch( eAuxType ) {
                case CMCUStruct.ETE_AUX_CHAN_TYPE.AUX_VOLTAGE:
                    channelType = EAuxiliaryChannelType.Voltage;
                    break;
                case CMCUStruct.ETE_AUX_CHAN_TYPE.AUX_TEMPERATURE:
                    channelType = EAuxiliaryChannelType.Temperature;
                    break;
                case CMCUStruct.ETE_AUX_CHAN_TYPE.AUX_PRESSURE:
                    channelType = EAuxiliaryChannelType.Pressure;
                    break;
                case CMCUStruct.ETE_AUX_CHAN_TYPE.AUX_EXTERNALCHARGE:
                    channelType = EAuxiliaryChannelType.ExternalCharge;
                    break;
                case CMCUStruct.ETE_AUX_CHAN_TYPE.AUX_FLOW_RATE:
                    channelType = EAuxiliaryChannelType.FlowRate;
                    break;
                case CMCUStruct.ETE_AUX_CHAN_TYPE.AUX_DI:
                    channelType = EAuxiliaryChannelType.DI;
                    break;
                case CMCUStruct.ETE_AUX_CHAN_TYPE.AUX_DO:
                    channelType = EAuxiliaryChannelType.DO;
                    break;
                case CMCUStruct.ETE_AUX_CHAN_TYPE.AUX_HUMIDITY:
                    channelType = EAuxiliaryChannelType.Humidity;
                    break;
                // AUX_SAFETY is accepted here although AuxTypeToMCUChannelAuxType has no Safety
                // case, so this direction covers ten codes against nine the other way.
                case CMCUStruct.ETE_AUX_CHAN_TYPE.AUX_SAFETY:
                    channelType = EAuxiliaryChannelType.Safety;
                    break;
                case CMCUStruct.ETE_AUX_CHAN_TYPE.AUX_AO:
                    channelType = EAuxiliaryChannelType.AO;
                    break;
            }
            return channelType;
        }

        /// <summary>
        /// Converts an MCU meter data type to the auxiliary channel type
        /// </summary>
        /// <param name="auxType"></param>
        /// <param name="isDxDt">true if the data is a time derivative</param>
        /// <returns></returns>
        public static EAuxiliaryChannelType MCUAuxTypeToAuxType( CMCUStruct.ETE_AUX_CHAN_METER_DATA auxType, out bool isDxDt ) {
            // Each type has a plain code and a derivative code, and both map to the same channel
            // type; only isDxDt tells them apart. Example: AUX_TEMPERATURE_DTDT_DATA returns
            // Temperature with isDxDt true, while AUX_TEMPERATURE_DATA returns Temperature with
            // isDxDt false.
            switch( auxType ) {
                case CMCUStruct.ETE_AUX_CHAN_METER_DATA.AUX_VOLTAGE_DATA:
                    isDxDt = false;
                    return EAuxiliaryChannelType.Voltage;
                case CMCUStruct.ETE_AUX_CHAN_METER_DATA.AUX_TEMPERATURE_DATA:
                    isDxDt = false;
                    return EAuxiliaryChannelType.Temperature;
                case CMCUStruct.ETE_AUX_CHAN_METER_DATA.AUX_PRESSURE_DATA:
                    isDxDt = false;
                    return EAuxiliaryChannelType.Pressure;
                case CMCUStruct.ETE_AUX_CHAN_METER_DATA.AUX_EXTERNALCHARGE_DATA:
                    isDxDt = false;
                    return EAuxiliaryChannelType.ExternalCharge;
                case CMCUStruct.ETE_AUX_CHAN_METER_DATA.AUX_FLOW_RATE_DATA:
                    isDxDt = false;
                    return EAuxiliaryChannelType.FlowRate;
                case CMCUStruct.ETE_AUX_CHAN_METER_DATA.AUX_AO_DATA:
                    isDxDt = false;
                    return EAuxiliaryChannelType.AO;
                case CMCUStruct.ETE_AUX_CHAN_METER_DATA.AUX_DI_DATA:
                    isDxDt = false;
                    return EAuxiliaryChannelType.DI;
                case CMCUStruct.ETE_AUX_CHAN_METER_DATA.AUX_DO_DATA:
                    isDxDt = false;
                    return EAuxiliaryChannelType.DO;
                case CMCUStruct.ETE_AUX_CHAN_METER_DATA.AUX_HUMIDITY_DATA:
                    isDxDt = false;
                    return EAuxiliaryChannelType.Humidity;
                // The derivative variants start here; each mirrors a plain case above, with isDxDt
                // set to true.
                case CMCUStruct.ETE_AUX_CHAN_METER_DATA.AUX_VOLTAGE_DVDT_DATA:
                    isDxDt = true;
                    return EAuxiliaryChannelType.Voltage;
                case CMCUStruct.ETE_AUX_CHAN_METER_DATA.AUX_TEMPERATURE_DTDT_DATA:
                    isDxDt = true;
                    return EAuxiliaryChannelType.Temperature;
                case CMCUStruct.ETE_AUX_CHAN_METER_DATA.AUX_PRESSURE_DPDT_DATA:
                    isDxDt = true;
                    return EAuxiliaryChannelType.Pressure;
                case CMCUStruct.ETE_AUX_CHAN_METER_DATA.AUX_EXTERNALCHARGE_DXDT_DATA:
                    isDxDt = true;
                    return EAuxiliaryChannelType.ExternalCharge;
                case CMCUStruct.ETE_AUX_CHAN_METER_DATA.AUX_FLOW_RATE_DXDT_DATA:
                    isDxDt = true;
                    return EAuxiliaryChannelType.FlowRate;
                case CMCUStruct.ETE_AUX_CHAN_METER_DATA.AUX_AO_DXDT_DATA:
                    isDxDt = true;
                    return EAuxiliaryChannelType.AO;
                case CMCUStruct.ETE_AUX_CHAN_METER_DATA.AUX_DI_DXDT_DATA:
                    isDxDt = true;
                    return EAuxiliaryChannelType.DI;
                case CMCUStruct.ETE_AUX_CHAN_METER_DATA.AUX_DO_DXDT_DATA:
                    isDxDt = true;
                    return EAuxiliaryChannelType.DO;
                case CMCUStruct.ETE_AUX_CHAN_METER_DATA.AUX_HUMIDITY_DXDT_DATA:
                    isDxDt = true;
                    return EAuxiliaryChannelType.Humidity;
            }
            // Reached only for codes with no case, such as NONE; C# requires the out parameter to
            // be assigned on every path, so it is set to false before None is returned.
            isDxDt = false;
            return EAuxiliaryChannelType.None;
        }

        /// <summary>
        /// Analog input auxiliary channel types
        /// </summary>
        public enum EAuxiliaryAIChannelType
        {
            /// <summary>
            /// Values 0 to 2 match Voltage, Temperature and Pressure in EAuxiliaryChannelType, so
            /// the same number names the same kind in both enums.
            /// </summary>
            [EnumDescription( Desc = "Voltage" )]
            Voltage = 0,
            [EnumDescription( Desc = "Temperature" )]
            Temperature = 1,
            [EnumDescription( Desc = "Pressure" )]
            Pressure = 2,
            /// <summary>
            /// Count marker one past the last member; because it sits at 3, a loop over values
            /// below it visits exactly the three analog input types.
            /// </summary>
            NumberOfMax = 3,
        }

        /// <summary>
        /// Auxiliary channel types
        /// </summary>
        public enum EAuxiliaryChannelType
        {
            /// <summary>
            /// Minus one keeps None outside the zero-based range of real types; all four conversion
            /// methods return it, or NONE, when nothing matches.
            /// </summary>
            None = -1,
            [EnumDescription( Desc = "Aux Voltage" )]
            Voltage = 0,
            [EnumDescription( Desc = "Aux Temperature" )]
            Temperature = 1,
            [EnumDescription( Desc = "Aux Pressure" )]
            Pressure = 2,
            /// <summary>
            /// PH and Density have no MCU code in either direction, so they convert to None or
            /// NONE.
            /// </summary>
            [EnumDescription( Desc = "Aux pH" )]
            PH = 3,
            [EnumDescription( Desc = "Aux FlowRate" )]
            FlowRate = 4,
            [EnumDescription( Desc = "Aux Concentration" )]
            Density = 5,
            [EnumDescription( Desc = "Aux Digital Input" )]
            DI = 6,
            [EnumDescription( Desc = "Aux Digital Output" )]
            DO = 7,
            [EnumDescription( Desc = "Aux External Charge" )]
            ExternalCharge = 8,
            [EnumDescription( Desc = "Aux Safety" )]
            Safety = 9,
            [EnumDescription( Desc = "Aux Humidity" )]
            Humidity = 10,
            [EnumDescription( Desc = "Aux AO" )]
            AO = 11,
            /// <summary>
            /// Shares value 12 with CANBMS, so the two compare equal, and either name may be
            /// returned when 12 is turned into text. Types 0 to 11 lie below this count, while
            /// CANBMS and SMB lie at or above it.
            /// </summary>
            NumberOfAuxCount = 12,
            /// <summary>
            /// CANBMS and SMB have no case in any conversion method above, so they map to None and
            /// NONE.
            /// </summary>
            [EnumDescription( Desc = "CAN BMS" )]
            CANBMS = 12,
            [EnumDescription( Desc = "SMB" )]
            SMB = 13,
            /// <summary>
            /// One past SMB, the highest real value, so it bounds every member including CANBMS and
            /// SMB.
            /// </summary>
            NumberOfMax = 14,
        }

        /// <summary>
        /// Auxiliary channel types with brief descriptions
        /// </summary>
        public enum EAuxiliaryChannelTypeBrief
        {
            /// <summary>
            /// Mirrors EAuxiliaryChannelType values 0 to 11 with shorter Desc labels, but has no
            /// None, CANBMS or SMB; a value outside 0 to 11 cast into this enum has no named
            /// member.
            /// </summary>
            [EnumDescription( Desc = "AuxV" )]
            Voltage = 0,
            [EnumDescription( Desc = "AuxT" )]
            Temperature = 1,
            [EnumDescription( Desc = "P" )]
            Pressure = 2,
            [EnumDescription( Desc = "pH" )]
            PH = 3,
            [EnumDescription( Desc = "FR" )]
            FlowRate = 4,
            [EnumDescription( Desc = "Conc" )]
            Density = 5,
            [EnumDescription( Desc = "DI" )]
            DI = 6,
            [EnumDescription( Desc = "DO" )]
            DO = 7,
            [EnumDescription( Desc = "AuxEC" )]
            ExternalCharge = 8,
            [EnumDescription( Desc = "Safety" )]
            Safety = 9,
            [EnumDescription( Desc = "Humidity" )]
            Humidity = 10,
            [EnumDescription( Desc = "AO" )]
            AO = 11,
            /// <summary>
            /// Equals EAuxiliaryChannelType.NumberOfAuxCount, so a range check below 12 works the
            /// same on both enums.
            /// </summary>
            NumberOfAuxCount = 12,
        }
    }
}
