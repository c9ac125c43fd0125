using System;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility
{
    /// <summary>
    /// 输入流读取类，需要设置要读取的字符串内容和跳过的字符集合
    /// 用途：用于xml配置文件解析时读取数据
    /// </summary>
    public sealed class CCharInputStream
    { 
        // 跳过的字符串
        // 默认值
        public const String DEFAULT_SKIP_CHARS = "\n";

        // 读取的字符串内容
        private String m_strContent = String.Empty;
        public String Content
        {
            get
            {
                return m_strContent;
            }
            set
            {
                m_strContent = value;
                Position = 0;
            }
        }

        // 读取的字符串的位置指针
        private int m_nPosition = 0;
        public int Position
        {
            get
            {
                return m_nPosition;
            }
            set
            {
                if (value > m_strContent.Length) m_nPosition = m_strContent.Length;
                else m_nPosition = value;
            }
        }

        // 要跳过的合集
        private String m_strSkipChars = DEFAULT_SKIP_CHARS;
        public String SkipChars
        {
            get
            {
                return m_strSkipChars;
            }
            set
            {
                if(value == null)
                {
                    m_strSkipChars = "";
                }
                else
                {
                    m_strSkipChars = value;
                }
            }
        }

        // 获得目前读取的字符串中指针所在位置对应的字符串
        public char Current
        {
            get
            {
                if (Position >= m_strContent.Length) return '\0';
                return m_strContent[Position];
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public CCharInputStream()
        {
        }

        public void Reset()
        {
            m_nPosition = 0;
        }

        // 跳过一个字符
        private void SkipOne()
        {
            if (Current == '\0') return;
            char curSkipChar = Current; // 获得指针当前位置的字符
            if (SkipChars.IndexOf(curSkipChar) != -1)
            {
                ++Position;
            }
        }

        /// <summary>
        /// 用要读取的字符串和跳过的字符合集初始化
        /// </summary>
        /// <param name="text">要读取的字符串</param>
        /// <param name="skipChars">要跳过的字符组成的字符串</param>
        public CCharInputStream(String text = "", String skipChars = DEFAULT_SKIP_CHARS)
        {
            Content = text;
            SkipChars = skipChars;
        }

        public void Reset(String text = "", String skipChars = DEFAULT_SKIP_CHARS)
        {
            Content = text;
            SkipChars = skipChars;
        }

        /// <summary>
        /// 获得当前指针所在位置对应字符串
        /// </summary>
        /// <param name="offset">偏移量，为负时表示反方向移动</param>
        /// <returns>获得的当前指针所在位置对应字符串</returns>
        public char PeekChar(int offset = 0)
        {
            int nOffset = Position + offset;
            if (nOffset < 0 || nOffset >= Content.Length) return '\0';
            return Content[nOffset];
        }

        /// <summary>
        /// 从要读取的字符串中读取一个浮点数
        /// </summary>
         
        public float ReadFloat()
        {
            SkipOne();
            int tempIndexEnd;
            double tempValue = CUtil.StringToDouble(m_strContent, Position, out tempIndexEnd);
            Position = tempIndexEnd;
            return (float)tempValue;
        }

        /// <summary>
        /// 从要读取的字符串中读取一个整数
        /// </summary>
         
        public int ReadInt(int baseNumber = 0)
        {
            SkipOne();
            int tempIndexEnd;
            int tempValue = CUtil.StringToInt(m_strContent, Position, out tempIndexEnd, baseNumber);
            Position = tempIndexEnd;
            return tempValue;
        }

        /// <summary>
        /// 从要读取的字符串中读取一个无符号整数
        /// </summary>
         
        public uint ReadUint(int baseNumber = 0)
        {
            SkipOne();
            int tempIndexEnd;
            uint tempValue = CUtil.StringToUInt(m_strContent, Position, out tempIndexEnd, baseNumber);
            Position = tempIndexEnd;
            return tempValue;
        }

        /// <summary>
        /// 从要读取的字符串中读取一个长整数
        /// </summary>
         
        public long ReadLong(int baseNumber = 0)
        {
            SkipOne();
            int tempIndexEnd;
            long tempValue = CUtil.StringToLong(m_strContent, Position, out tempIndexEnd, baseNumber);
            Position = tempIndexEnd;
            return tempValue;
        }

        /// <summary>
        /// 从要读取的字符串中读取一个无符号长整数
        /// </summary>
         
        public ulong ReadULong(int baseNumber = 0)
        {
            SkipOne();
            int tempIndexEnd;
            ulong tempValue = CUtil.StringToULong(m_strContent, Position, out tempIndexEnd, baseNumber);
            Position = tempIndexEnd;
            return tempValue;
        }

        /// <summary>
        /// 从要读取的字符串中读取一个布尔值
        /// </summary>
         
        public bool ReadBool()
        {
            string strValue;
            Read(out strValue);
            // 提升效率先做一次简单判定
            if(strValue.Length >= 1)
            {
                if (strValue[0] == '0') return false;
                if (strValue[0] == '1') return true;
            }           
            // 不能简单判定才执行后面的代码
            bool bValue = false;
            bool.TryParse(strValue, out bValue);
            return bValue;
        }

        /// <summary>
        /// 从要读取的字符串中读取一个双精度浮点数
        /// </summary>
         
        public double ReadDouble()
        {
            SkipOne();
            // 提取
            int tempIndexEnd;
            double tempValue = CUtil.StringToDouble(m_strContent, Position, out tempIndexEnd);
            Position = tempIndexEnd;
            return tempValue;
        }

        /// <summary>
        /// 从要读取的字符串中读取一个字符
        /// </summary>
         
        public char ReadChar()
        {
            if (JumpRead()) return Content[Position++];
            return '\0';
        }

        public string ReadString()
        {
            string value;
            Read(out value);
            return value;
        }

        /// <summary>
        /// 跳过一组不包含跳过字符的字符串
        /// </summary>
        public bool SkipWord()
        {
            SkipOne();
            int indexStart = Position;
            // 寻找指针位置当前字符串单词结束位置
            while (true)
            {
                char ch = Current;
                if (ch == '\0' || SkipChars.IndexOf(ch) != -1)
                {
                    break;
                }
                ++Position;
            }
            return indexStart != Position;
        }

        /// <summary>
        /// 读取一组不包含跳过字符的字符串
        /// </summary>
        /// <param name="vaule">读取到的字符串</param>
         
        public void Read(out String vaule)
        {
            SkipOne();
            int indexStart = Position;
            char ch;
            int length;

            // 寻找指针位置当前字符串单词结束位置
            while (true)
            {
                ch = Current;
                if (ch == '\0' || SkipChars.IndexOf(ch) != -1)
                {
                    break;
                }
                ++Position;
            }
            length = Position - indexStart;
            if (length > 0)  // 判断读取到的字符长度是否大于0
            {
                vaule = m_strContent.Substring(indexStart, length);
            }
            else
            {
                vaule = String.Empty;
            }
        }
        
        /// <summary>
        /// 将指针跳过所有要跳过的字符
        /// </summary>
        /// <returns>如果Current已经跳转到了最后则返回false，否者返回true</returns>
        public bool JumpRead()
        {
            char ch;
            while (true)
            {
                ch = Current;
                if (ch == '\0') return false;
                if(SkipChars.IndexOf(ch) != -1)
                {
                    ++Position;
                }
                else
                {
                    break;
                }
            }
            return true;
        }

        /// <summary>
        /// 判断指针是否已经跳转到了要读取的的末尾
        /// </summary>
        public bool IsRead()
        {
            SkipOne();
            return Current != '\0';
        }
    }
}
