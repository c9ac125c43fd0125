/*
 * Holds the generation settings: an output file name, a random flag, a 64-bit flag, and a count
 * and data type for each of five item groups. PostInitialize fills in defaults. UpdateAllSettings
 * overwrites the fields from a string-keyed dictionary, and GetAllSettings returns the same keys.
 * Every method swallows its exceptions, so a bad input leaves fields partly updated with no signal
 * to the caller.
 */
using System;
using System.Collections.Generic;

namespace MetaEditor
{
    class cCurrentSettings
    {
        public void PostInitialize()
        {
            try
            {
                // If GetDeskTopPath returns null, concatenation treats it as empty and the result
                // is just "\GenedA2L.a2l".
                FileName = GetDeskTopPath() + "\\GenedA2L.a2l";
                RandomGenerate = false;

                // Each of the five groups starts at 100 items with the RANDOM data type.
                // Is64BitDataSupported is not set here, so it stays false.
                ChrValCount = 100;
                ChrValDataType = eDataType.RANDOM;

                ChrBlkCount = 100;
                ChrBlkDataType = eDataType.RANDOM;

                ChrCrvCount = 100;
                ChrCrvDataType = eDataType.RANDOM;

                ChrMapCount = 100;
                ChrMapDataType = eDataType.RANDOM;

                MeasCount = 100;
                MeasDataType = eDataType.RANDOM;
            }
            catch (Exception ex) { ; }
        }

        /// <summary>
        /// Reads every key by indexer, so a missing key throws KeyNotFoundException at that line.
        /// Fields assigned before the failing line keep their new values, and the rest keep their
        /// old ones. For example, if "ChrBlkCount" holds "abc", FileName, RandomGenerate and both
        /// ChrVal fields update, while ChrBlk onward stays unchanged.
        /// </summary>
        public void UpdateAllSettings(System.Collections.Generic.Dictionary<string, object> in_AllSettings)
        {
            try
            {
                FileName = in_AllSettings["FileName"].ToString();
                // Boolean.Parse ignores case, and a bool's ToString gives "True" or "False", so
                // values from GetAllSettings parse back.
                RandomGenerate = Boolean.Parse(in_AllSettings["RandomGenerate"].ToString());
                ChrValCount = Int32.Parse(in_AllSettings["ChrValCount"].ToString());
                // An enum value's ToString gives its name, so a data type read from GetAllSettings
                // maps back through ChangeDataType to the same value.
                ChrValDataType = ChangeDataType(in_AllSettings["ChrValDataType"].ToString());

                ChrBlkCount = Int32.Parse(in_AllSettings["ChrBlkCount"].ToString());
                ChrBlkDataType = ChangeDataType(in_AllSettings["ChrBlkDataType"].ToString());

                ChrCrvCount = Int32.Parse(in_AllSettings["ChrCrvCount"].ToString());
                ChrCrvDataType = ChangeDataType(in_AllSettings["ChrCrvDataType"].ToString());

                ChrMapCount = Int32.Parse(in_AllSettings["ChrMapCount"].ToString());
                ChrMapDataType = ChangeDataType(in_AllSettings["ChrMapDataType"].ToString());

                MeasCount = Int32.Parse(in_AllSettings["MeasCount"].ToString());
                MeasDataType = ChangeDataType(in_AllSettings["MeasDataType"].ToString());
                Is64BitDataSupported = Boolean.Parse(in_AllSettings["Is64BitDataSupported"].ToString());
            }
            catch (Exception ex) { ; }
        }

        /// <summary>
        /// Builds a new dictionary on each call, with the same thirteen keys that UpdateAllSettings
        /// reads, so the result can be fed straight back in. The values are boxed ints, bools and
        /// enums, not strings.
        /// </summary>
        public Dictionary<string, Object> GetAllSettings()
        {
            try
            {
                return new Dictionary<string, Object>
                {
                    {"FileName", FileName},
                    {"RandomGenerate", RandomGenerate},

                    {"ChrValCount", ChrValCount },
                    {"ChrValDataType", ChrValDataType },

                    {"ChrBlkCount", ChrBlkCount },
                    {"ChrBlkDataType", ChrBlkDataType },

                    {"ChrCrvCount", ChrCrvCount },
                    {"ChrCrvDataType", ChrCrvDataType },

                    {"ChrMapCount", ChrMapCount },
                    {"ChrMapDataType", ChrMapDataType },

                    {"MeasCount", MeasCount },
                    {"MeasDataType", MeasDataType },
                    {"Is64BitDataSupported", Is64BitDataSupported }
                };
            }
            catch (Exception ex) { return null; }
        }

        /// <summary>
        /// Matching is exact and case-sensitive. Any other string, such as "random", "" or null,
        /// matches no case and yields FLOAT32_IEEE.
        /// </summary>
        private eDataType ChangeDataType(string in_DataType)
        {
            try
            {
                eDataType ServedData = eDataType.FLOAT32_IEEE;

                switch (in_DataType)
                {
                    case "RANDOM"       : ServedData = eDataType.RANDOM; break;
                    case "UBYTE"        : ServedData = eDataType.UBYTE; break;
                    case "SBYTE"        : ServedData = eDataType.SBYTE; break;
                    case "UWORD"        : ServedData = eDataType.UWORD; break;
                    case "SWORD"        : ServedData = eDataType.SWORD; break;
                    case "ULONG"        : ServedData = eDataType.ULONG; break;  
                    case "SLONG"        : ServedData = eDataType.SLONG; break;
                    case "A_UINT64"     : ServedData = eDataType.A_UINT64; break;
                    case "A_INT64"      : ServedData = eDataType.A_INT64; break;
                    case "FLOAT32_IEEE" : ServedData = eDataType.FLOAT32_IEEE; break;
                    case "FLOAT64_IEEE" : ServedData = eDataType.FLOAT64_IEEE; break;
                }

                return ServedData;
            }
            catch (Exception ex) { return eDataType.FLOAT32_IEEE; }
        }

        /// <summary>
        /// Returns null instead of throwing when the desktop folder cannot be resolved.
        /// </summary>
        private string GetDeskTopPath()
        {
            try
            {
                return System.Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            }
            catch (Exception ex) { return null; }
        }

        public string FileName { get; set; }

        public int ChrValCount { get; set; }
        public eDataType ChrValDataType { get; set; }

        public int ChrBlkCount { get; set; }
        public eDataType ChrBlkDataType { get; set; }

        public int ChrCrvCount { get; set; }
        public eDataType ChrCrvDataType { get; set; }
        
        public int ChrMapCount { get; set; }
        public eDataType ChrMapDataType { get; set; }

        public int MeasCount { get; set; }
        public eDataType MeasDataType { get; set; }

        public bool RandomGenerate { get; set; }

        public bool Is64BitDataSupported { get; set; }
    }
}
