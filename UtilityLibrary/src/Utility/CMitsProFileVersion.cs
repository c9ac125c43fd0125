/*
 * Represents a version as a free-text prefix plus a number whose decimal digits form three groups,
 * e.g. 10203 printed as 1.02.03. TryParse builds a version from text by reading digits from the
 * end, and ToString formats it back. Equality, ordering and CompareTo look only at VersionNumber,
 * so two versions with different prefixes but the same number are equal.
 */
using System;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility
{
    public class CMitsProFileVersion : IComparable<CMitsProFileVersion>, IEquatable<CMitsProFileVersion>
    {
        /// <summary>
        /// Shared value that TryParse returns for null or empty input.
        /// </summary>
        public static readonly CMitsProFileVersion Empty = new CMitsProFileVersion(String.Empty, 0);

        public String Prefix { get; }

        public UInt32 VersionNumber { get; }

        public CMitsProFileVersion(String prefix, UInt32 versionNumber)
        {
            Prefix = prefix ?? String.Empty;
            VersionNumber = versionNumber;
        }

        public CMitsProFileVersion()
        {
            Prefix = String.Empty;
            VersionNumber = 0;
        }

        /// <summary>
        /// The same reference, including two nulls, is equal and a single null is not. Otherwise
        /// only VersionNumber is compared; Prefix is ignored.
        /// </summary>
        public static Boolean operator ==(CMitsProFileVersion a, CMitsProFileVersion b)
        {
            return ReferenceEquals(a, b) || (!ReferenceEquals(a, null) && !ReferenceEquals(b, null) && a.VersionNumber == b.VersionNumber);
        }

        public static Boolean operator !=(CMitsProFileVersion a, CMitsProFileVersion b)
        {
            return !(a == b);
        }

        /// <summary>
        /// The relational operators and CompareTo read VersionNumber directly, so both operands
        /// must be non-null.
        /// </summary>
        public static Boolean operator <(CMitsProFileVersion a, CMitsProFileVersion b)
        {
            return a.VersionNumber < b.VersionNumber;
        }

        public static Boolean operator <=(CMitsProFileVersion a, CMitsProFileVersion b)
        {
            return a.VersionNumber <= b.VersionNumber;
        }

        public static Boolean operator >(CMitsProFileVersion a, CMitsProFileVersion b)
        {
            return a.VersionNumber > b.VersionNumber;
        }

        public static Boolean operator >=(CMitsProFileVersion a, CMitsProFileVersion b)
        {
            return a.VersionNumber >= b.VersionNumber;
        }

        public Int32 CompareTo(CMitsProFileVersion other)
        {
            return VersionNumber.CompareTo(other.VersionNumber);
        }

        public Boolean Equals(CMitsProFileVersion other)
        {
            return this == other;
        }

        /// <summary>
        /// Scans from the last character leftwards, adding each digit times a growing power of ten;
        /// dots are skipped without changing that power. The first other character ends the scan,
        /// and everything before it, trimmed, becomes the prefix. Example: "Rel 1.02.03" yields
        /// 10203 with prefix "Rel". Only null or empty input returns false; "abc" returns true with
        /// number 0 and prefix "abc".
        /// </summary>
        public static Boolean TryParse(String str, out CMitsProFileVersion version)
        {
            if (String.IsNullOrEmpty(str))
            {
                version = CMitsProFileVersion.Empty;
                return false;
            }

            var i = str.Length - 1;
            UInt32 factorOfTen = 1;
            UInt32 versionNumber = 0;

            while (true)
            {
                var current = str[i];
                if (Char.IsDigit(current))
                {
                    versionNumber += (((UInt32)current - 48U) * factorOfTen);
                    factorOfTen *= 10;
                    i--;
                }
                else
                {
                    if (current == '.')
                    {
                        i--;
                    }
                    else
                    {
                        break;
                    }
                }

                // The whole string was digits and dots, so there is no prefix.
                if (i < 0)
                {
                    version = new CMitsProFileVersion(String.Empty, versionNumber);
                    return true;
                }
            }

            version = new CMitsProFileVersion(str.Substring(0, i + 1).Trim(), versionNumber);
            return true;
        }

        /// <summary>
        /// Puts a space between prefix and number unless the prefix is empty or already ends with
        /// one. 10203 prints as 1.02.03, with the last two groups zero-padded to two digits.
        /// </summary>
        public override String ToString()
        {
            return this.Prefix + ((String.IsNullOrEmpty(this.Prefix) || this.Prefix[this.Prefix.Length - 1] == ' ') ? "" : " " )+ String.Format("{0}.{1:D2}.{2:D2}", VersionNumber / 10000, VersionNumber / 100 % 100, VersionNumber % 100);
        }
    }
}
