/*
 * Holds a unit index and a channel list that travel with a log message. Integer channels, whether
 * given as params, a sequence or a read-only list, are run through CUtil.GetGroupSerial and stored
 * as an array of int pairs. Channels already given as pairs are stored as passed.
 * CreateOnlyChannels builds instances whose UnitIndex is -1, for channel data with no unit. Both
 * properties are get-only and are set only in the constructors.
 */
using System.Linq;
using System.Collections.Generic;
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Log.Custom
{
	/// <param name="unitIndex">ユニットインデックス接続順</param>
	/// <param name="channels">チャンネル</param>
	public class CBelbeTecLogUnitInfo
    {
        /// <summary>
        /// This form leaves Channels null. new CBelbeTecLogUnitInfo(2) binds here rather than to
        /// the params overload and gives UnitIndex 2 with no channels.
        /// </summary>
        public CBelbeTecLogUnitInfo(int unitIndex)
        {
            UnitIndex = unitIndex;
        }

        public CBelbeTecLogUnitInfo(int unitIndex, params int[] channels)
        {
            UnitIndex = unitIndex;
            // A null array keeps Channels null. Otherwise ToArray runs GetGroupSerial right away,
            // so the stored pairs do not change if the caller later edits the source array.
            Channels = channels == null ? null : CUtil.GetGroupSerial((IEnumerable<int>)channels).ToArray();
        }

        public CBelbeTecLogUnitInfo(int unitIndex, IEnumerable<int> channels)
        {
            UnitIndex = unitIndex;
            Channels = channels == null ? null : CUtil.GetGroupSerial(channels).ToArray();
        }

        public CBelbeTecLogUnitInfo(int unitIndex, IReadOnlyList<int> channels)
        {
            UnitIndex = unitIndex;
            Channels = channels == null ? null : CUtil.GetGroupSerial((IEnumerable<int>)channels).ToArray();
        }

        public CBelbeTecLogUnitInfo(int unitIndex, params KeyValuePair<int, int>[] channels)
        {
            UnitIndex = unitIndex;
            // The pairs are stored as given, with no GetGroupSerial pass and no copy, so the
            // caller's array stays shared with this instance.
            Channels = channels;
        }

        public CBelbeTecLogUnitInfo(int unitIndex, IReadOnlyList<KeyValuePair<int, int>> channels)
        {
            UnitIndex = unitIndex;
            Channels = channels;
        }

        /// <param name="channels">チャンネル</param>
        /// <returns><inheritdoc cref="CBelbeTecLogUnitInfo"/></returns>
        public static CBelbeTecLogUnitInfo CreateOnlyChannels(params int[] channels)
        {
            // -1 as UnitIndex marks channel info that has no unit. With an int[] argument this
            // binds to the params int[] constructor, so the channels still go through
            // GetGroupSerial.
            return new CBelbeTecLogUnitInfo(-1, channels);
        }

        /// <param name="channels">チャンネル</param>
        /// <returns><inheritdoc cref="CBelbeTecLogUnitInfo"/></returns>
        public static CBelbeTecLogUnitInfo CreateOnlyChannels(IEnumerable<int> channels)
        {
            return new CBelbeTecLogUnitInfo(-1, channels);
        }

        /// <param name="channels">チャンネル</param>
        /// <returns><inheritdoc cref="CBelbeTecLogUnitInfo"/></returns>
        public static CBelbeTecLogUnitInfo CreateOnlyChannels(IReadOnlyList<int> channels)
        {
            return new CBelbeTecLogUnitInfo(-1, channels);
        }

        /// <param name="channels">チャンネル</param>
        /// <returns><inheritdoc cref="CBelbeTecLogUnitInfo"/></returns>
        public static CBelbeTecLogUnitInfo CreateOnlyChannels(KeyValuePair<int, int>[] channels)
        {
            return new CBelbeTecLogUnitInfo(-1, channels);
        }

        /// <param name="channels">チャンネル</param>
        /// <returns><inheritdoc cref="CBelbeTecLogUnitInfo"/></returns>
        public static CBelbeTecLogUnitInfo CreateOnlyChannels(IReadOnlyList<KeyValuePair<int, int>> channels)
        {
            return new CBelbeTecLogUnitInfo(-1, channels);
        }

        /// <summary>
        /// ユニットインデックス接続順
        /// </summary>
        public int UnitIndex { get; }

        public IReadOnlyList<KeyValuePair<int, int>> Channels { get; }
    }
}
