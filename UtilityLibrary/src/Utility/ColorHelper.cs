/*
 * Maps channel status codes to text and background colour pairs for display, and holds the fixed
 * colours used for grid rows, cells, edit states, port rows and data-log speed levels.
 * GetChannelStatusColors builds a new CChannelStatusColor for each known code and returns the
 * shared Empty instance for any other code. The grid and edit colours are writable public static
 * fields, so reassigning one changes it for every reader.
 */
using System;

using System.Drawing;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility
{
    public static class ColorHelper
    {
        #region Color Definition

        /// <summary>
        /// Text and background colour pair for one channel status; because Color is a value type,
        /// the shallow MemberwiseClone in Clone already gives a fully independent copy.
        /// </summary>
        public class CChannelStatusColor : ICloneable
        {
            //使用Class.Empty方法当一个操作生成的Color对象中的属性为null时，
            //Empty可用于禁用相关的对象值
            //另外，Empty还可以用于区分当一个object对象中没有包含相关的值，
            //而不想仅仅放一个null对象进去。
            public static readonly CChannelStatusColor Empty = new CChannelStatusColor();

            /// <summary>
            /// Three-argument FromArgb gives an opaque colour with alpha 255; the four-argument
            /// form below takes alpha first, here also 255.
            /// </summary>
            public static readonly Color PositiveColor = Color.FromArgb(0x46, 0x9E, 0xA5);
            public static readonly Color NegativeColor = Color.FromArgb(0xA5, 0x46, 0x71);
            public static readonly Color UnsafeColor = Color.FromArgb(0xFF, 0xFF, 0x00, 0x00);
            public static readonly Color CommunicationFailurColor = Color.FromArgb(0xFF, 0x00, 0x00, 0x00);

            public object Clone()
            {
                return MemberwiseClone();
            }

            /// <summary>
            /// Typed wrapper over Clone; use it before changing the colours of Empty, which is
            /// shared by every caller that receives it.
            /// </summary>
            public CChannelStatusColor Copy()
            {
                return Clone() as CChannelStatusColor;
            }

            /// <summary>
            /// These defaults, black on white, are also the colours of Empty, so a default result
            /// can only be told apart from code 1 or 15 by comparing the reference with Empty.
            /// </summary>
            public Color TextColor { get; set; } = Color.Black;
            public Color BackgroundColor { get; set; } = Color.White;
        }
        #endregion

        #region Channel Preset Color

        /// <summary>
        /// Each matched case builds and returns a fresh instance that callers may change freely;
        /// codes with no case, such as 11, 17, 19 to 29 and negatives, go to the default branch.
        /// </summary>
        public static CChannelStatusColor GetChannelStatusColors(int _nStatus)
        {
            CChannelStatusColor _cColor = new CChannelStatusColor();
            switch (_nStatus)
            {
                case 0:
                    _cColor.TextColor = Color.Black;        // S_IDLE
                    // SystemColors.ButtonFace follows the Windows display settings, so the idle
                    // background can differ between machines, unlike the fixed colours of the
                    // other cases.
                    _cColor.BackgroundColor = SystemColors.ButtonFace;    // S_IDLE
                    return _cColor;
                case 1:
                    _cColor.TextColor = Color.Black;        // S_READY
                    _cColor.BackgroundColor = Color.White;  // S_READY
                    return _cColor;
                // Codes 2 and 30 share one colour pair, and codes 4, 16 and 31 share another, so
                // these statuses cannot be told apart by colour alone.
                case 2:                                     // S_WAIT
                    _cColor.TextColor = Color.FromArgb(0, 0, 0);
                    _cColor.BackgroundColor = Color.FromArgb(0, 255, 255);
                    return _cColor;
                case 3:                                     // S_UNSAFE
                    _cColor.TextColor = Color.FromArgb(0, 0, 0);
                    _cColor.BackgroundColor = Color.FromArgb(255, 0, 128);
                    return _cColor;
                case 4:                                     // S_STEP_CHANGE
                    _cColor.TextColor = Color.FromArgb(0, 0, 0);
                    _cColor.BackgroundColor = Color.FromArgb(255, 255, 0);
                    return _cColor;
                // Codes 5, 7 and 13 give the same ARGB as codes 1 and 15, which use Color.Black
                // and Color.White. Color.Equals still treats them as different because a named
                // colour differs from a FromArgb one, so compare ToArgb() values when matching.
                case 5:                                     // S_PAUSE
                    _cColor.TextColor = Color.FromArgb(0, 0, 0);
                    _cColor.BackgroundColor = Color.FromArgb(255, 255, 255);
                    return _cColor;
                case 6:                                     // S_STOP_BY_CAPACITY
                    _cColor.TextColor = Color.FromArgb(0, 0, 0);
                    _cColor.BackgroundColor = Color.FromArgb(0xC0, 0xDC, 0xC0);
                    return _cColor;
                case 7:                                     // S_STOP_BY_DIGITAL_INPUT
                    _cColor.TextColor = Color.FromArgb(0, 0, 0);
                    _cColor.BackgroundColor = Color.FromArgb(255, 255, 255);
                    return _cColor;
                case 8:                                    // S_WARNING
                    _cColor.TextColor = Color.FromArgb(255, 0, 0);
                    _cColor.BackgroundColor = Color.FromArgb(255, 255, 0);
                    return _cColor;
                case 9:                                     // S_ERROR
                    _cColor.TextColor = Color.FromArgb(255, 255, 255);
                    _cColor.BackgroundColor = Color.FromArgb(0, 0, 255);
                    return _cColor;
                case 10:                                    // S_STEP_CHANGING
                    _cColor.TextColor = Color.FromArgb(0, 0, 0);
                    _cColor.BackgroundColor = Color.FromArgb(128, 0, 128);
                    return _cColor;
                case 12:                                    // S_STOP_BY_EQUIP_FAILURE
                    _cColor.TextColor = Color.FromArgb(0, 0, 0);
                    _cColor.BackgroundColor = Color.FromArgb(255, 0, 255);
                    return _cColor;
                case 13:                                    // S_STOP_BY_USER
                    _cColor.TextColor = Color.FromArgb(0, 0, 0);
                    _cColor.BackgroundColor = Color.FromArgb(255, 255, 255);
                    return _cColor;
                case 14:                                    // S_STOP_BY_MAX_VALUE;
                    _cColor.TextColor = Color.FromArgb(255, 0, 0);
                    _cColor.BackgroundColor = Color.FromArgb(0, 0, 0);
                    return _cColor;
                case 15:                                    // S_BLOCK
                    _cColor.TextColor = Color.Black;
                    _cColor.BackgroundColor = Color.White;
                    return _cColor;
                case 16:                                    // S_STOP_BY_ERROR_STEP
                    _cColor.TextColor = Color.FromArgb(0, 0, 0);
                    _cColor.BackgroundColor = Color.FromArgb(255, 255, 0);
                    return _cColor;
                case 18:                                    // S_PENDING
                    _cColor.TextColor = Color.FromArgb(0, 0, 0);
                    _cColor.BackgroundColor = Color.FromArgb(0x22, 0xB1, 0x4C);
                    return _cColor;
                case 30:                                    // S_SEARCH_FUNCTION_WAIT_STATUS
                    _cColor.TextColor = Color.FromArgb(0, 0, 0);
                    _cColor.BackgroundColor = Color.FromArgb(0, 255, 255);
                    return _cColor;
                case 31:                                    // S_SEARCH_FUNCTION_RUN_STATUS
                    _cColor.TextColor = Color.FromArgb(0, 0, 0);
                    _cColor.BackgroundColor = Color.FromArgb(255, 255, 0);
                    return _cColor;
                // Returns the shared static instance, not a copy, so setting TextColor or
                // BackgroundColor on this result changes it for every later unknown code.
                default:
                    return CChannelStatusColor.Empty;
            }
        }
        #endregion

        #region Color of DataGridView

        /// <summary>
        /// Used for general enable items.
        /// </summary>
        public static Color EnableBackColor = Color.FromArgb(0xFF, 0xFF, 0xFF, 0xFF);

        /// <summary>
        /// Used for general disable items.
        /// </summary>
        public static Color DisableBackColor = Color.FromArgb(0xFF, 0xC0, 0xCA, 0xC0);

        /// <summary>
        /// Used for selected cells.
        /// </summary>
        public static Color SelectCellBackColor = Color.FromArgb(0xFF, 0xC0, 0xC3, 0xC3);

        /// <summary>
        /// Used for identify the odd row color on DataGridView;
        /// </summary>
        public static Color OddRowBackColor = Color.FromArgb(0xFF, 0xC0, 0xDC, 0xC0);

        /// <summary>
        /// Used for identify the even row color on DataGridView;
        /// </summary>
        public static Color EvenRowBackColor = Color.FromArgb(0xFF, 0xC0, 0xF0, 0xC0);

        /// <summary>
        /// Five entries, so the valid indexes are 0 to 4; three-argument FromArgb makes each one
        /// opaque.
        /// </summary>
        public static Color[] CANBMSPortColors =
        {
            Color.FromArgb(0xe8, 0xf0, 0xf9),//LightBlue
            Color.FromArgb(0xe1, 0xef, 0xd8), //LightGreen
            Color.FromArgb(0xe8, 0xe8,0xe8),//LightGray
            Color.FromArgb(0xff, 0xf8, 0xf4), // || LightOrange 
            Color.FromArgb(0xff, 0xf7, 0xdd),// || Light Yellow
        };

        /// <summary>
        /// Three data-log speed levels; which one applies is decided by the callers, not here.
        /// </summary>
        public static Color DataLogSpeedGreen = Color.FromArgb(0xFF, 0x0C, 0xF8, 0x0C);

        public static Color DataLogSpeedWarning = Color.FromArgb(0xFF, 0xF8, 0xF8, 0x0C);

        public static Color DataLogSpeedRed = Color.FromArgb(0xFF, 0xF8, 0x0C, 0x0C);

        /// <summary>
        /// DisableColor differs from both DisableBackColor and DisableEditColor, so each use site
        /// must pick the one it means.
        /// </summary>
        public static Color DisableColor = Color.FromArgb(0xf0, 0xf0, 0xf0);

        public static Color SettingColor = Color.FromArgb(0xde, 0xea, 0xf6);

        public static Color ReadOnlyColor = Color.FromArgb(0xe2, 0xef, 0xd9);

        /// <summary>
        /// The edit-state colours pass alpha 0xFF first, so all of them are opaque.
        /// </summary>
        public static Color AnonymousEditColor = Color.FromArgb(0xFF, 0xFF, 0xC0, 0x80);

        public static Color ModifyEditColor = Color.FromArgb(0xFF, 0xFF, 0x00, 0x00);

        public static Color EnableEditColor = Color.FromArgb(0xFF, 0xC0, 0xFF, 0xC0);

        public static Color DisableEditColor = Color.FromArgb(0xFF, 0xdc, 0xdc, 0xdc);
        #endregion

    }

}
