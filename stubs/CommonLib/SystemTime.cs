// Stand-in for the maker's CommonLib library (not available): SYSTEM_TIME, a calendar time with a daylight-saving flag.
using System;

namespace CommonLib
{
    public struct SYSTEM_TIME : IEquatable<SYSTEM_TIME>, IComparable<SYSTEM_TIME>
    {
        public int wYear;
        public int wMonth;
        public int wDay;
        public int wHour;
        public int wMinute;
        public int wSecond;
        public int wMilliseconds;
        public byte bDST;

        public SYSTEM_TIME(int year, int month, int day, int hour, int minute, int second, int millisecond = 0)
        {
            wYear = year; wMonth = month; wDay = day; wHour = hour; wMinute = minute; wSecond = second;
            wMilliseconds = millisecond; bDST = 0;
        }

        public SYSTEM_TIME(DateTime t) : this(t.Year, t.Month, t.Day, t.Hour, t.Minute, t.Second, t.Millisecond) { }

        public static SYSTEM_TIME Now => new SYSTEM_TIME(DateTime.Now);

        // an unset time (all zero) reads as DateTime.MinValue
        public DateTime ToDateTime()
        {
            if (wYear < 1 || wMonth < 1 || wDay < 1) return DateTime.MinValue;
            return new DateTime(wYear, wMonth, wDay, wHour, wMinute, wSecond, wMilliseconds);
        }

        public SYSTEM_TIME AddSeconds(double seconds)
        {
            SYSTEM_TIME t = new SYSTEM_TIME(ToDateTime().AddSeconds(seconds));
            t.bDST = bDST;
            return t;
        }

        public void Reset() { this = new SYSTEM_TIME(); }

        private long Ticks => ToDateTime().Ticks;

        public int CompareTo(SYSTEM_TIME other) => Ticks.CompareTo(other.Ticks);
        public bool Equals(SYSTEM_TIME other) => Ticks == other.Ticks && bDST == other.bDST;
        public override bool Equals(object obj) => obj is SYSTEM_TIME t && Equals(t);
        public override int GetHashCode() => Ticks.GetHashCode();
        public override string ToString() => ToDateTime().ToString("yyyy-MM-dd HH:mm:ss");

        public static bool operator ==(SYSTEM_TIME a, SYSTEM_TIME b) => a.Equals(b);
        public static bool operator !=(SYSTEM_TIME a, SYSTEM_TIME b) => !a.Equals(b);
        public static bool operator <(SYSTEM_TIME a, SYSTEM_TIME b) => a.CompareTo(b) < 0;
        public static bool operator >(SYSTEM_TIME a, SYSTEM_TIME b) => a.CompareTo(b) > 0;
        public static bool operator <=(SYSTEM_TIME a, SYSTEM_TIME b) => a.CompareTo(b) <= 0;
        public static bool operator >=(SYSTEM_TIME a, SYSTEM_TIME b) => a.CompareTo(b) >= 0;
    }
}
