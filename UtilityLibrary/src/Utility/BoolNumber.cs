/*
 * Wraps a flag stored as an int so it compares, hashes and converts as 0 or 1, and reads from XML
 * as TRUE, FALSE or an integer.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility
{
    public struct BoolNumber : IEquatable<BoolNumber>, IXmlSerializable
    {
        private int value;

        public bool Value
        {
            get { return this.value != 0; }
            set { this.value = ((value) ? 1 : 0); }
        }

        public BoolNumber(bool value)
        {
            this.value = ((value) ? 1 : 0);
        }

        /// <summary>
        /// Any non-zero int becomes 1, so new BoolNumber(5) equals new BoolNumber(true).
        /// </summary>
        public BoolNumber(int value) : this(value != 0) { }

        public bool Equals(BoolNumber _other)
        {
            return this.value == _other.value;
        }

        public override bool Equals(object _obj)
        {
            return _obj is BoolNumber && this.Equals((BoolNumber)_obj);
        }

        public override int GetHashCode()
        {
            return this.value.GetHashCode();
        }

        public override string ToString()
        {
            return this.value.ToString();
        }

        public static implicit operator int(BoolNumber _value)
        {
            return _value.value;
        }

        public static explicit operator bool(BoolNumber _value)
        {
            return _value.value != 0;
        }

        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Parsed integers are kept as they are: content "5" stores 5, so Value is true and the int
        /// conversion gives 5, yet it does not equal new BoolNumber(true). Text that is neither
        /// word nor an integer gives 0.
        /// </summary>
        void IXmlSerializable.ReadXml(XmlReader _reader)
        {
            string content = _reader.ReadElementString();

            if (content.ToUpper().Equals("TRUE"))
            {
                this.value = 1;
            }
            else if (content.ToUpper().Equals("FALSE"))
            {
                this.value = 0;
            }
            else if(!int.TryParse(content, out this.value))
            {
                this.value = 0;
            }
        }

        /// <summary>
        /// Writes the integer, so a value read from TRUE is written back as 1.
        /// </summary>
        void IXmlSerializable.WriteXml(XmlWriter _writer)
        {
            _writer.WriteValue(this.value);
        }
    }

}
